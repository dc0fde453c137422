using System;
using System.Collections;
using System.Runtime.CompilerServices;
using LicenseCommon;

namespace LicenseTools
{
    internal partial class LicenseState
    {
        /// <summary>
        /// Process-wide licence state: every member is static and the constructor is private, so
        /// all callers share one set of values.
        /// </summary>
        private static Boolean flag1;

        private static Boolean flag2;

        private static Boolean flag3;

        private static Boolean flag4;

        private static Boolean flag5;

        private static Boolean flag6;

        private static Int32 value1;

        private static Int32 value2;

        private static String licenseInfo;

        private static String hardwareId;

        private static Int32 value3;

        private static Int32 value4;

        private static Int32 value5;

        private static LimitType limitType;

        private static DateTime referenceDate;

        /// <summary>
        /// Kept sorted by key. SetEntries stores a copy, but GetEntries returns this live list, so
        /// callers can change it in place.
        /// </summary>
        private static SortedList entries;

        /// <summary>
        /// Starts as an empty array. The License setter stores whatever it is given, including
        /// null.
        /// </summary>
        private static Byte[] licenseData;

        private static UsageRecord usageRecord;

        private static DriveRecord driveRecord;

        private static MachineRecord machineRecord;

        private static ModuleRecord moduleRecord;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            RuntimeSupport.Loader.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetUsageRecord(UsageRecord a)
        {
            usageRecord = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateUsageRecord(UsageRecord a)
        {
            usageRecord = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DescribeEntries()
        {
            // Formats the live entries list. Before any SetEntries call, this is the empty list
            // created by the static constructor.
            return String.Concat(RuntimeSupport.Loader.FormatList(GetEntries()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDriveRecord(DriveRecord a)
        {
            driveRecord = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDriveRecord(DriveRecord a)
        {
            driveRecord = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean AreEqual(String a, String b)
        {
            // Static String.Equals is ordinal and case-sensitive. Two nulls are equal, and null
            // against a string is false.
            return String.Equals(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetMachineRecord(MachineRecord a)
        {
            machineRecord = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateMachineRecord(MachineRecord a)
        {
            machineRecord = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLicenseData(Byte[] a)
        {
            // A null argument throws NullReferenceException at array.Length.
            Byte[] array = a;
            // Copies the bytes, so later changes to the caller's array do not reach the stored
            // licence.
            licenseData = new Byte[array.Length];
            array.CopyTo(licenseData, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetModuleRecord(ModuleRecord a)
        {
            moduleRecord = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateModuleRecord(ModuleRecord a)
        {
            moduleRecord = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean IsLicenseKey(String a)
        {
            // Exact, case-sensitive match. A null argument throws NullReferenceException, because
            // Equals is called on it.
            return a.Equals("LICENSE-KEY-PLACEHOLDER");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckLicenseKey(String a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetFlag1()
        {
            return flag1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFlag1(bool a)
        {
            flag1 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLicenseInfo()
        {
            return licenseInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLicenseInfo(string a)
        {
            licenseInfo = a;
        }

        /// <summary>
        /// Starts with the same loader string as licenseInfo.
        /// </summary>
        public static string License_HardwareID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return hardwareId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { hardwareId = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetFlag2()
        {
            return flag2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFlag2(bool a)
        {
            flag2 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetFlag3()
        {
            return flag3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFlag3(bool a)
        {
            flag3 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetFlag4()
        {
            return flag4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFlag4(bool a)
        {
            flag4 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetFlag5()
        {
            return flag5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFlag5(bool a)
        {
            flag5 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetFlag6()
        {
            return flag6;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFlag6(bool a)
        {
            flag6 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetValue1()
        {
            return value1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetValue1(int a)
        {
            value1 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetValue2()
        {
            return value2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetValue2(int a)
        {
            value2 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetValue3()
        {
            return value3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetValue3(int a)
        {
            value3 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetValue5()
        {
            return value5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetValue5(int a)
        {
            value5 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetValue4()
        {
            return value4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetValue4(int a)
        {
            value4 = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LimitType GetLimitType()
        {
            return limitType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLimitType(LimitType a)
        {
            limitType = a;
        }

        /// <summary>
        /// Unlike SetLicenseData, this setter keeps the caller's array without copying. The getter
        /// also returns the stored array, so writes through either reference change the licence
        /// data.
        /// </summary>
        public static byte[] License
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return licenseData; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { licenseData = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetReferenceDate()
        {
            return referenceDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetReferenceDate(DateTime a)
        {
            referenceDate = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SortedList GetEntries()
        {
            return entries;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntries(SortedList a)
        {
            // Copies the given list, so the caller's later edits are not seen. A null argument
            // throws ArgumentNullException.
            entries = new SortedList(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildModuleCode(bool a, bool b, bool c, bool d)
        {
            // The four flags become four digits in argument order, followed by the fixed suffix.
            // For example, (true, false, true, true) gives "1011" plus the suffix.
            return String.Concat(String.Concat(a ? "1" : "0", b ? "1" : "0", c ? "1" : "0", d ? "1" : "0"), "-LICENSE-KEY-PLACEHOLDER");
        }

        /// <summary>
        /// Private so the type is never instantiated; all state is static.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenseState()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LicenseState()
        {
            // Runs before any field is assigned. licenseInfo and hardwareId below are read through
            // the same loader.
            RuntimeSupport.Loader.Initialize();
            RuntimeChecks.Guard.Initialize();
            flag1 = false;
            flag2 = false;
            flag3 = false;
            flag4 = false;
            flag5 = false;
            flag6 = false;
            value1 = 0;
            value2 = 0;
            licenseInfo = RuntimeSupport.Loader.GetString(168840);
            hardwareId = RuntimeSupport.Loader.GetString(168840);
            // value3 and value5 start at 1; the other counters start at 0.
            value3 = 1;
            value4 = 0;
            value5 = 1;
            // Defaults to a day-based trial.
            limitType = LimitType.Trial_Days;
            // Local time, captured once when the type is first used.
            referenceDate = DateTime.Now;
            entries = new SortedList();
            licenseData = new Byte[0];
        }
    }
}
