using System.Runtime.InteropServices;

namespace SSCProt
{

    /// <summary>
    /// ComImport makes the runtime activate the COM class registered under the Guid below instead
    /// of running managed code. TypeLibType 2 and ClassInterface 0 are the numeric forms of
    /// TypeLibTypeFlags.FCanCreate and ClassInterfaceType.None, so no class interface is generated
    /// and callers reach members through the implemented interfaces. The event source string ends
    /// in double nulls, the separator format ComSourceInterfaces reads as a list of interface
    /// names.
    /// </summary>
    [ComImport()]
    [Guid("83A5D774-98AF-4A67-930C-D2904887C629")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [ComSourceInterfaces("SSCProt.ISSCProtectorEvents\0\0")]
    public class SSCProtectorClass : SSCProt.ISSCProtector, SSCProtector, SSCProt.ISSCProtectorEvents_Event
    {
        /// <summary>
        /// Three BSTR strings and two ints go in, and the outcome comes back only through
        /// return_code. No member uses PreserveSig, so a failing HRESULT is thrown as a
        /// COMException, separate from any return_code value. Each DispId must match the number in
        /// the component's type library, and changing one would bind late-bound calls to a
        /// different member.
        /// </summary>
        [DispId(100)]
        public virtual extern void StartUp([In(), MarshalAs(UnmanagedType.BStr)] string MainLFName, [In(), MarshalAs(UnmanagedType.BStr)] string MainLFPassword, [In(), MarshalAs(UnmanagedType.BStr)] string GlobalAuthPassword, [In()] int FPCode, [In()] int DebugFlags, out int return_code);
        /// <summary>
        /// ValidateActivationCode further down takes the same string parameter but also reports
        /// IsValid and ValidatedAuthDefID. InputActivationCodeSN adds a SerialNumber argument.
        /// </summary>
        [DispId(24)]
        public virtual extern void InputActivationCode([In(), MarshalAs(UnmanagedType.BStr)] string ActivationCode, out int return_code);
        /// <summary>
        /// RequestedAuthCodeID goes in and AuthRequestCode comes back as an out BSTR, which the
        /// marshaler converts to a managed string and then frees.
        /// </summary>
        [DispId(25)]
        public virtual extern void RequestActivation([In()] int RequestedAuthCodeID, [MarshalAs(UnmanagedType.BStr)] out string AuthRequestCode, out int return_code);
        [DispId(26)]
        public virtual extern void RequestDeactivation([MarshalAs(UnmanagedType.BStr)] out string DeactivationConfirmationCode, out int return_code);
        [DispId(27)]
        public virtual extern void ForceDeactivate(out int return_code);
        /// <summary>
        /// GetAuthorizationDetailsEx takes the same ID and returns the same values plus a
        /// StoredSerialNumber string.
        /// </summary>
        [DispId(28)]
        public virtual extern void GetAuthorizationDetails([In()] int AuthorizationCodeID, out bool Activated, out int ParameterValue, out int return_code);
        /// <summary>
        /// AuthPassword is passed in with the new Activated and ParameterValue values. The Ex
        /// variant adds a SerialNumber string before return_code.
        /// </summary>
        [DispId(29)]
        public virtual extern void SetAuthorizationDetails([In()] int AuthorizationCodeID, [In(), MarshalAs(UnmanagedType.BStr)] string AuthPassword, [In()] bool Activated, [In()] int ParameterValue, out int return_code);
        /// <summary>
        /// Unlike most members, this one takes return_code as input and writes Message, so it can
        /// turn the status from any call here into text.
        /// </summary>
        [DispId(30)]
        public virtual extern void ReturnCodeToMessage([In()] int return_code, [MarshalAs(UnmanagedType.BStr)] out string Message);
        /// <summary>
        /// The date comes back as separate year, month, day, hour and minute ints plus
        /// IsExpireType. GetHardExpireDate and GetExpirePeriodDate use the same six-value shape, so
        /// callers build any DateTime themselves.
        /// </summary>
        [DispId(31)]
        public virtual extern void GetExpireDate(out int ExpireYear, out int ExpireMonth, out int ExpireDay, out int ExpireHour, out int ExpireMinute, out bool IsExpireType);
        [DispId(32)]
        public virtual extern void GetHardExpireDate(out int ExpireYear, out int ExpireMonth, out int ExpireDay, out int ExpireHour, out int ExpireMinute, out bool IsExpireType);
        [DispId(33)]
        public virtual extern void GetExpirePeriodDate(out int ExpireYear, out int ExpireMonth, out int ExpireDay, out int ExpireHour, out int ExpireMinute, out bool IsExpireType);
        /// <summary>
        /// Each of the three execution getters pairs one int with IsExpireType and has no
        /// return_code.
        /// </summary>
        [DispId(34)]
        public virtual extern void GetExecutionsRemaining(out int ExecutionsRemaining, out bool IsExpireType);
        [DispId(35)]
        public virtual extern void GetExecutionLimit(out int ExecutionLimit, out bool IsExpireType);
        [DispId(36)]
        public virtual extern void GetExecutionCount(out int ExecutionCount, out bool IsExpireType);
        /// <summary>
        /// The UD accessors are Get and Set pairs keyed by an int Index for strings, dates and
        /// numbers. None has a return_code, so failures can show up only as COM exceptions.
        /// </summary>
        [DispId(47)]
        public virtual extern void GetUDString([In()] int Index, [MarshalAs(UnmanagedType.BStr)] out string UDString);
        [DispId(49)]
        public virtual extern void SetUDString([In()] int Index, [In(), MarshalAs(UnmanagedType.BStr)] string UDString);
        [DispId(50)]
        public virtual extern void GetUDDate([In()] int Index, out int UDDateYear, out int UDDateMonth, out int UDDateDay);
        [DispId(51)]
        public virtual extern void SetUDDate([In()] int Index, [In()] int UDDateYear, [In()] int UDDateMonth, [In()] int UDDateDay);
        [DispId(52)]
        public virtual extern void GetUDNumber([In()] int Index, out int UDNumber);
        [DispId(53)]
        public virtual extern void SetUDNumber([In()] int Index, [In()] int UDNumber);
        /// <summary>
        /// DispIds 1 through 20 are plain string Get and Set pairs with no status output.
        /// </summary>
        [DispId(1)]
        public virtual extern void GetHostProductName([MarshalAs(UnmanagedType.BStr)] out string HostProductName);
        [DispId(2)]
        public virtual extern void SetHostProductName([In(), MarshalAs(UnmanagedType.BStr)] string HostProductName);
        [DispId(3)]
        public virtual extern void GetHostDescription([MarshalAs(UnmanagedType.BStr)] out string HostDescription);
        [DispId(4)]
        public virtual extern void SetHostDescription([In(), MarshalAs(UnmanagedType.BStr)] string HostDescription);
        [DispId(5)]
        public virtual extern void GetHostSerialNumber([MarshalAs(UnmanagedType.BStr)] out string HostSerialNumber);
        [DispId(6)]
        public virtual extern void SetHostSerialNumber([In(), MarshalAs(UnmanagedType.BStr)] string HostSerialNumber);
        [DispId(7)]
        public virtual extern void GetCoName([MarshalAs(UnmanagedType.BStr)] out string CoName);
        [DispId(8)]
        public virtual extern void SetCoName([In(), MarshalAs(UnmanagedType.BStr)] string CoName);
        [DispId(9)]
        public virtual extern void GetUserName([MarshalAs(UnmanagedType.BStr)] out string UserName);
        [DispId(10)]
        public virtual extern void SetUserName([In(), MarshalAs(UnmanagedType.BStr)] string UserName);
        [DispId(11)]
        public virtual extern void GetUserAddress1([MarshalAs(UnmanagedType.BStr)] out string UserAddress1);
        [DispId(12)]
        public virtual extern void SetUserAddress1([In(), MarshalAs(UnmanagedType.BStr)] string UserAddress1);
        [DispId(13)]
        public virtual extern void GetUserAddress2([MarshalAs(UnmanagedType.BStr)] out string UserAddress2);
        [DispId(14)]
        public virtual extern void SetUserAddress2([In(), MarshalAs(UnmanagedType.BStr)] string UserAddress2);
        [DispId(15)]
        public virtual extern void GetUserAddress3([MarshalAs(UnmanagedType.BStr)] out string UserAddress3);
        [DispId(16)]
        public virtual extern void SetUserAddress3([In(), MarshalAs(UnmanagedType.BStr)] string UserAddress3);
        [DispId(17)]
        public virtual extern void GetUserPhone([MarshalAs(UnmanagedType.BStr)] out string UserPhone);
        [DispId(18)]
        public virtual extern void SetUserPhone([In(), MarshalAs(UnmanagedType.BStr)] string UserPhone);
        [DispId(19)]
        public virtual extern void GetUserEMail([MarshalAs(UnmanagedType.BStr)] out string UserEMail);
        [DispId(20)]
        public virtual extern void SetUserEMail([In(), MarshalAs(UnmanagedType.BStr)] string UserEMail);
        /// <summary>
        /// This setter has no matching getter and no status output.
        /// </summary>
        [DispId(21)]
        public virtual extern void SetPrependFingerPrintString([In(), MarshalAs(UnmanagedType.BStr)] string PrependedFingerPrintString);
        [DispId(22)]
        public virtual extern void ForceRecover();
        /// <summary>
        /// The result is a single bool, and this call has no return_code.
        /// </summary>
        [DispId(37)]
        public virtual extern void IsSystemAuthorized(out bool IsAuthorized);
        [DispId(38)]
        public virtual extern void ValidateExpiration(out int return_code);
        /// <summary>
        /// Two values come back here: an int EmbedLengthFingerPrint and the string
        /// FullLengthFingerPrintStr.
        /// </summary>
        [DispId(39)]
        public virtual extern void GetHostMachineFingerPrints(out int EmbedLengthFingerPrint, [MarshalAs(UnmanagedType.BStr)] out string FullLengthFingerPrintStr);
        [DispId(40)]
        public virtual extern void ValidateActivationCode([In(), MarshalAs(UnmanagedType.BStr)] string ActivationCode, out bool IsValid, out int ValidatedAuthDefID, out int return_code);
        /// <summary>
        /// PeriodDuration is only an int, and the signature gives no unit for it.
        /// </summary>
        [DispId(41)]
        public virtual extern void GetExpirePeriodDuration(out int PeriodDuration, out int return_code);
        [DispId(42)]
        public virtual extern void GetLastUsedDateTime(out int LUDTYear, out int LUDTMo, out int LUDTDay, out int LUDTHour, out int LUDTMin, out int return_code);
        [DispId(43)]
        public virtual extern void GetAuthorizationDetailsEx([In()] int AuthorizationCodeID, out bool Activated, out int ParameterReceived, [MarshalAs(UnmanagedType.BStr)] out string StoredSerialNumber, out int return_code);
        [DispId(44)]
        public virtual extern void SetAuthorizationDetailsEx([In()] int AuthorizationDefinitionID, [In(), MarshalAs(UnmanagedType.BStr)] string AuthPassword, [In()] bool Activated, [In()] int ParameterValue, [In(), MarshalAs(UnmanagedType.BStr)] string SerialNumber, out int return_code);
        [DispId(45)]
        public virtual extern void GetAllSerialNumbers([MarshalAs(UnmanagedType.BStr)] out string SerialNumberList);
        /// <summary>
        /// This call reports a Success bool instead of a return_code. GetProxyServerInfo returns
        /// the same six settings, each as an out parameter, plus its own Success flag.
        /// </summary>
        [DispId(23)]
        public virtual extern void SetProxyServerInfo([In()] bool UseProxyServer, [In(), MarshalAs(UnmanagedType.BStr)] string ProxyServerName, [In()] int ProxyPort, [In()] bool UseProxyAuthentication, [In(), MarshalAs(UnmanagedType.BStr)] string ProxyUserName, [In(), MarshalAs(UnmanagedType.BStr)] string ProxyPassword, out bool Success);
        [DispId(46)]
        public virtual extern void GetProxyServerInfo(out bool UseProxyServer, [MarshalAs(UnmanagedType.BStr)] out string ProxyServerName, out int ProxyPort, out bool UseProxyAuthentication, [MarshalAs(UnmanagedType.BStr)] out string ProxyUserName, [MarshalAs(UnmanagedType.BStr)] out string ProxyPassword, out bool Success);
        /// <summary>
        /// Three check-in variants take an ID, a serial number, or no argument at all. Each one
        /// reports only return_code.
        /// </summary>
        [DispId(48)]
        public virtual extern void SNCheckInByID([In()] int AuthDefID, out int return_code);
        [DispId(54)]
        public virtual extern void SNCheckInBySN([In(), MarshalAs(UnmanagedType.BStr)] string ASerialNumber, out int return_code);
        [DispId(55)]
        public virtual extern void SNCheckInCopyProtection(out int return_code);
        [DispId(56)]
        public virtual extern void AutoActivateSerialNumber([In(), MarshalAs(UnmanagedType.BStr)] string ASerialNumber, out int return_code);
        /// <summary>
        /// The URL and the full set of proxy values are all passed in as arguments to this one
        /// call.
        /// </summary>
        [DispId(57)]
        public virtual extern void QuickTestCheckPointConnection([In(), MarshalAs(UnmanagedType.BStr)] string CheckPointURL, [In()] bool UseProxyServer, [In(), MarshalAs(UnmanagedType.BStr)] string ProxyServerName, [In()] int ProxyPort, [In()] bool UseProxyAuthentication, [In(), MarshalAs(UnmanagedType.BStr)] string ProxyUserName, [In(), MarshalAs(UnmanagedType.BStr)] string ProxyPassword, out int return_code);
        /// <summary>
        /// The Get and Set pairs that follow exchange URL strings with no status output.
        /// </summary>
        [DispId(58)]
        public virtual extern void InputActivationCodeSN([In(), MarshalAs(UnmanagedType.BStr)] string ActivationCode, [In(), MarshalAs(UnmanagedType.BStr)] string SerialNumber, out int return_code);
        [DispId(59)]
        public virtual extern void GetCheckPointURL([MarshalAs(UnmanagedType.BStr)] out string CheckPointURL);
        [DispId(60)]
        public virtual extern void SetCheckPointURL([In(), MarshalAs(UnmanagedType.BStr)] string CheckPointURL);
        [DispId(61)]
        public virtual extern void GetBuyNowURL([MarshalAs(UnmanagedType.BStr)] out string BuyNowURL);
        [DispId(62)]
        public virtual extern void SetBuyNowURL([In(), MarshalAs(UnmanagedType.BStr)] string BuyNowURL);
        [DispId(63)]
        public virtual extern void GetProductURL([MarshalAs(UnmanagedType.BStr)] out string ProductURL);
        [DispId(64)]
        public virtual extern void SetProductURL([In(), MarshalAs(UnmanagedType.BStr)] string ProductURL);
        [DispId(65)]
        public virtual extern void GetRegisterInfoURL([MarshalAs(UnmanagedType.BStr)] out string RegisterInfoURL);
        [DispId(66)]
        public virtual extern void SetRegisterInfoURL([In(), MarshalAs(UnmanagedType.BStr)] string RegisterInfoURL);
        [DispId(67)]
        public virtual extern void GetSupportURL([MarshalAs(UnmanagedType.BStr)] out string SupportURL);
        [DispId(68)]
        public virtual extern void SetSupportURL([In(), MarshalAs(UnmanagedType.BStr)] string SupportURL);
        [DispId(69)]
        public virtual extern void SetYCoreInterface([In()] int AYCoreInterface);
        [DispId(70)]
        public virtual extern void WriteIronWrapKeys();
        /// <summary>
        /// Both ref parameters are marked In and Out, so the caller's values are sent to the
        /// component and may be overwritten on return. Callers must pass initialized variables,
        /// because a ref argument cannot be unassigned.
        /// </summary>
        [DispId(71)]
        public virtual extern void GetExpireDurationTimeRemaining([In(), Out()] ref int SecondsRemaining, [In()] bool ForceUpdate, [In(), Out()] ref bool IsExpireDurationType);
        /// <summary>
        /// A single bool argument selects Pause. There is no status output.
        /// </summary>
        [DispId(72)]
        public virtual extern void ControlExpireDurationMonitor([In()] bool Pause);
        /// <summary>
        /// LogLocation comes after the two out parameters. Positional callers must keep that order,
        /// which differs from RequestDeactivation with an extra string appended.
        /// </summary>
        [DispId(201)]
        public virtual extern void RequestDeactivationEx([MarshalAs(UnmanagedType.BStr)] out string DeactivationConfirmationCode, out int return_code, [In(), MarshalAs(UnmanagedType.BStr)] string LogLocation);
        /// <summary>
        /// This is SNCheckInCopyProtection with a LogLocation string added after return_code.
        /// </summary>
        [DispId(202)]
        public virtual extern void SNCheckInCopyProtectionEx(out int return_code, [In(), MarshalAs(UnmanagedType.BStr)] string LogLocation);
        [DispId(203)]
        public virtual extern void VerifySNstatus([In(), MarshalAs(UnmanagedType.BStr)] string ASerialNumber, out int return_code);
        /// <summary>
        /// This matches StartUp with an AutoRun bool inserted before return_code.
        /// </summary>
        [DispId(204)]
        public virtual extern void StartUpEx([In(), MarshalAs(UnmanagedType.BStr)] string MainLFName, [In(), MarshalAs(UnmanagedType.BStr)] string MainLFPassword, [In(), MarshalAs(UnmanagedType.BStr)] string GlobalAuthPassword, [In()] int FPCode, [In()] int DebugFlags, [In()] bool AutoRun, out int return_code);
        /// <summary>
        /// Run takes no input and reports only return_code.
        /// </summary>
        [DispId(205)]
        public virtual extern void Run(out int return_code);
    }
}
