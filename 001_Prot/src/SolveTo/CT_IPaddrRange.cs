/*
 * Wraps a zeroed byte buffer whose length comes from the static SIZE, 25.
 */
namespace SolveTo
{
    public class CT_IPaddrRange
    {
        private byte[] value = new byte[SIZE];
        public static readonly int SIZE = 25;
    }
}
