using System.Collections.Generic;
using System.IO;

using CommEngine;
using Prot;
using Prot.Enums;
using Radio;
using SolveTo;
using TelteRexEngine;
using Util;
using WiFi;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The rules under the program: protocol types, spot rules, the radio, the engine's spot list
	/// </summary>
	public class RulesTests
	{
		[Fact]
		public void MacAddressesFromTextAndBytes()
		{
			CT_MacAddr dashed = new CT_MacAddr("00-1a-2B-3c-4D-5e");
			Assert.Equal(new CT_MacAddr("001A2B3C4D5E"), dashed);
			// Only the first six bytes count; the seventh, 0x77, is ignored.
			Assert.Equal(new CT_MacAddr(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E, 0x77 }), dashed);
			Assert.True(dashed.Equals(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }));
			Assert.NotEqual(new CT_MacAddr("001A2B3C4D5F"), dashed);
			Assert.Equal("00-1A-2B-3C-4D-5E", dashed.ToString());
			// Equal addresses hash alike, so the set holds one.
			Assert.Single(new HashSet<CT_MacAddr> { dashed, new CT_MacAddr("001A2B3C4D5E") });
			Assert.Equal(string.Empty, new CT_MacAddr().ToString());
		}

		[Fact]
		public void IPAddressesCompareAndPrint()
		{
			CT_IPAddr ip = new CT_IPAddr(new byte[] { 10, 0, 1, 2 });
			Assert.True(ip.Equals(new CT_IPAddr(new byte[] { 10, 0, 1, 2 })));
			Assert.True(ip.Equals(new byte[] { 10, 0, 1, 2 }));
			// A shorter array is never equal.
			Assert.False(ip.Equals(new byte[] { 10, 0, 1 }));
			Assert.Equal("10.0.1.2", ip.ToString());
			Assert.Single(new HashSet<CT_IPAddr> { ip, new CT_IPAddr(new byte[] { 10, 0, 1, 2 }) });
			Assert.Equal(string.Empty, new CT_IPAddr().ToString());
		}

		[Fact]
		public void MeasurementMasksNameEachMeasurement()
		{
			Assert.Equal("None", new CT_MeasurementType(EMsrType.MSR_TYPE_NONE).ToString());
			// The names follow a fixed order, not the order of the OR: DEFAULT_AP comes first in
			// the code, "CP" first in the text.
			Assert.Equal("CP DfAP", new CT_MeasurementType(EMsrType.MSR_TYPE_DEFAULT_AP | EMsrType.MSR_TYPE_CAPTIVE_PORTAL_DETECTED).ToString());
			Assert.Equal("AccChgd LngTrp", new CT_MeasurementType(EMsrType.MSR_TYPE_ACCESSIBILITY_STATE_CHANGED | EMsrType.MSR_TYPE_LONG_TRIP_MEASURED).ToString());
		}

		[Fact]
		public void AccessibilityIsInTheFirstOctet()
		{
			CT_Accessibility internet = new CT_Accessibility(EApAccessibilityIds.INTERNET_ACCESS);
			// The id is in the high byte. INTERNET_ACCESS gives 0x300, and 0x0201 reads as
			// KNOWN_GW, with the low byte 0x01 playing no part.
			Assert.Equal(0x300, internet.Value);
			Assert.Equal(EApAccessibilityIds.INTERNET_ACCESS, internet.AccessibilityIds);
			Assert.Equal(EApAccessibilityIds.KNOWN_GW, new CT_Uint16(0x0201).AccessibilityIds);
		}

		[Fact]
		public void StrengthFollowsTheSignal()
		{
			// -55 is the weakest Strong and -56 is already VeryGood; -85 is Low and -86 Poor.
			Assert.Equal(new StrengthType[] { StrengthType.Strong, StrengthType.VeryGood, StrengthType.VeryGood, StrengthType.Good, StrengthType.Low, StrengthType.Poor },
				new StrengthType[] { AccessPoint.ToStrength(-55), AccessPoint.ToStrength(-56), AccessPoint.ToStrength(-65), AccessPoint.ToStrength(-75), AccessPoint.ToStrength(-85), AccessPoint.ToStrength(-86) });
		}

		private static APInfo Spot(string _Mac, int _Rssi, bool _Locked)
		{
			APInfo apInfo = new APInfo();
			apInfo.MacAddrStr = _Mac;
			// The name is "Spot" plus the MAC's last two digits, so "...-03" gives "Spot03".
			apInfo.Name = "Spot" + _Mac.Substring(15);
			apInfo.Rssi = _Rssi;
			apInfo.Locked = _Locked;
			return apInfo;
		}

		[Fact]
		public void SpotRulesForCacheAccessAndSight()
		{
			APInfo locked = Spot("00-00-00-00-00-01", -50, true);
			// A locked spot is cached and accessible only once it has a password. An open spot
			// becomes cached once it is marked captive.
			Assert.False(locked.IsCached);
			Assert.False(locked.CanBeAccessed);
			locked.Password = "key";
			Assert.True(locked.IsCached);
			Assert.True(locked.CanBeAccessed);

			APInfo open = Spot("00-00-00-00-00-02", -80, false);
			Assert.True(open.CanBeAccessed);
			Assert.True(open.Seen);
			Assert.False(open.IsStrong());
			open.IsCP = true;
			Assert.True(open.IsCached);

			// Age 1 means missed at the last scan, so the spot is neither seen nor strong, however
			// good its signal. Hidden hides it as well.
			locked.Age = 1;
			Assert.False(locked.Seen);
			Assert.False(locked.IsStrong());
			locked.Age = 0;
			locked.Hidden = true;
			Assert.False(locked.Seen);
		}

		[Fact]
		public void SpotChangeFlagsAttemptsCopiesAndCnrIds()
		{
			APInfo apInfo = Spot("00-00-00-00-00-03", -50, false);
			apInfo.Verified = true;
			// Only a change of value sets the flag: after the reset, setting true again leaves it
			// false.
			Assert.True(apInfo.IsLastVerifiedChanged);
			apInfo.ResetLastVerfiedChanged();
			apInfo.Verified = true;
			Assert.False(apInfo.IsLastVerifiedChanged);
			apInfo.IsCP = true;
			Assert.True(apInfo.IsLastCPChanged);

			apInfo.ConAttempted = true;
			Assert.True(apInfo.SecondConAttempted);

			apInfo.Password = "pw";
			apInfo.Age = 2;
			APInfo copy = new APInfo();
			copy.Update(apInfo);
			// Update copies the key and the age as well as the state flags.
			Assert.Equal(new object[] { "Spot03", "00-00-00-00-00-03", -50, true, true, true, "pw", 2 },
				new object[] { copy.Name, copy.MacAddrStr, copy.Rssi, copy.Verified, copy.IsCP, copy.ConAttempted, copy.Password, copy.Age });

			Assert.Equal(BaseParams.InitCfg.UnknownAccessPointID, apInfo.CnrID);
			apInfo.CnrID = 4711;
			// Set on the original after the copy was made, and still seen on the copy: the CnrID
			// is not held in each object.
			Assert.Equal(4711, copy.CnrID);
		}

		[Fact]
		public void RadioAssociationReachesWiFiImpl()
		{
			File.WriteAllText(Globals.TelteRexPath(RadioDevice.NetworksFile), AppDriver.Networks);
			RadioDevice.PowerOn = true;
			RadioDevice.Disassociate();
			// Before any association: no address, an empty SSID and six zero bytes.
			Assert.Null(WiFiImpl.GetIPAddress());
			Assert.Equal(string.Empty, WiFiImpl.GetAssociatedSSID());
			Assert.Equal(new byte[6], WiFiImpl.GetAssociatedMacAddrOldFrmt());

			Assert.False(RadioDevice.Associate("00-1A-2B-3C-4D-03", "wrong"));
			Assert.True(RadioDevice.Associate("00-1A-2B-3C-4D-03", "home1234"));
			Assert.Equal("HomeNet", WiFiImpl.GetAssociatedSSID());
			Assert.Equal("00-1A-2B-3C-4D-03", WiFiImpl.GetAssociatedMacAddrStr());
			Assert.Equal(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x03 }, WiFiImpl.GetAssociatedMacAddrOldFrmt());
			// The third byte is the MAC's last byte, 03.
			Assert.Equal("10.0.3.2", WiFiImpl.GetIPAddress().ToString());

			// Switching the power off drops the association.
			RadioDevice.PowerOn = false;
			Assert.Equal(string.Empty, WiFiImpl.GetAssociatedMacAddrStr());
			Assert.Empty(RadioDevice.Scan());
		}

		private static List<RadioSpot> Seen(params string[] _Lines)
		{
			// Overwrites the file. With no lines the file exists but is empty, so the adapter is
			// present and sees no spots.
			File.WriteAllText(Globals.TelteRexPath(RadioDevice.NetworksFile), string.Join("\n", _Lines));
			RadioDevice.PowerOn = true;
			return RadioDevice.Scan();
		}

		[Fact]
		public void SpotListAgesCandidatesAndCache()
		{
			// The caches are removed so that Load starts empty.
			File.Delete(SpotList.ConnectCacheFile);
			File.Delete(SpotList.LockedCacheFile);
			SpotList spots = new SpotList();
			spots.Load();
			spots.Update(Seen("Weak, 00-00-00-00-01-01, -80, open, , none", "Known, 00-00-00-00-01-02, -70, open, , internet",
				"Strong, 00-00-00-00-01-03, -40, open, , none", "Locked, 00-00-00-00-01-04, -30, wpa, k, none"));
			spots.FindAPInList("00-00-00-00-01-02").Verified = true;
			spots.FindAPInList("00-00-00-00-01-03").ConAttempted = true;

			// Strong is left out because it was attempted, and Locked because it has no key.
			List<string> candidates = spots.Candidates().ConvertAll(delegate(APInfo _AP) { return _AP.Name; });
			Assert.Equal(new string[] { "Known", "Weak" }, candidates);

			spots.FindAPInList("00-00-00-00-01-02").ConAttempted = true;
			spots.Update(Seen("Known, 00-00-00-00-01-02, -70, open, , internet"));
			// Weak missed the one scan.
			Assert.Equal(1, spots.FindAPInList("00-00-00-00-01-01").Age);
			for (int i = 0; i < 3; i++)
				spots.Update(Seen());
			Assert.Null(spots.FindAPInList("00-00-00-00-01-01"));
			Assert.Null(spots.FindAPInList("00-00-00-00-01-03"));
			Assert.Equal(3, spots.FindAPInList("00-00-00-00-01-02").Age);

			spots.Save();
			SpotList loaded = new SpotList();
			loaded.Load();
			Assert.True(loaded.FindAPInList("00-00-00-00-01-02").Verified);
			Assert.True(loaded.FindAPInList("00-00-00-00-01-02").ConAttempted);
			// After loading, GetList(true) holds Known alone.
			Assert.Single(loaded.GetList(true));

			Assert.True(loaded.Clear(false));
			Assert.Empty(loaded.GetList(true));
		}

		[Fact]
		public void TopologyReportsAccessChangesOnce()
		{
			SpotList spots = new SpotList();
			spots.Update(Seen("Cafe, 00-00-00-00-02-01, -50, open, , internet", "Portal, 00-00-00-00-02-02, -60, open, , captive"));
			spots.FindAPInList("00-00-00-00-02-01").Verified = true;
			spots.FindAPInList("00-00-00-00-02-02").IsCP = true;

			CCMP_IE_TopologyReqV3[] first = spots.GetTopologyList();
			// Each spot reports its change once: the second call gives None for both.
			Assert.Equal(new string[] { "AccChgd", "CP" }, new string[] { first[0].MeasurmentMask.ToString(), first[1].MeasurmentMask.ToString() });
			Assert.Equal(EApAccessibilityIds.INTERNET_ACCESS, first[0].Accessability.AccessibilityIds);
			CCMP_IE_TopologyReqV3[] second = spots.GetTopologyList();
			Assert.Equal(new string[] { "None", "None" }, new string[] { second[0].MeasurmentMask.ToString(), second[1].MeasurmentMask.ToString() });
		}
	}
}
