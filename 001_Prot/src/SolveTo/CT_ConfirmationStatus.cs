using Prot.Enums;


// formely 'ConfirmationStatus' 
// It's only constraint is byte size, beside it is quite useless
namespace SolveTo
{
    public class CT_ConfirmationStatus
    {
        protected byte value;
    }
}
