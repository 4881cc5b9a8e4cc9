/*
 * Declares, for .NET callers, a COM interface to an unmanaged licensing component. Callers start
 * it with a license file name and passwords, then activate, deactivate, query expiry and execution
 * limits, and read or write product, user, URL, proxy and user-defined fields. Every member
 * returns void. Most report their outcome through an out int return_code, which
 * ReturnCodeToMessage turns into text, while a failing HRESULT from the object surfaces as a
 * COMException. No InterfaceType attribute is given, so the interface is treated as dual, and
 * early-bound calls use vtable slots in declaration order rather than the DispId values.
 */
namespace SSCProt {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // The following structure defines the interface ISSCProtector.
    [ComImport()]
    [Guid("2DEEB1D7-0B44-4142-9E7B-07477781696C")]
    [TypeLibType((short)4160)]
    public interface ISSCProtector {
        /// <summary>
        /// Because slots follow declaration order, inserting, removing or reordering any member
        /// would send every later call to the wrong native method, even though the DispIds stay the
        /// same. StartUp and StartUpEx are the only members that receive the license file name, its
        /// password and the global authorization password.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void StartUp([In] [MarshalAs(UnmanagedType.BStr)] string MainLFName, [In] [MarshalAs(UnmanagedType.BStr)] string MainLFPassword, [In] [MarshalAs(UnmanagedType.BStr)] string GlobalAuthPassword, [In] int FPCode, [In] int DebugFlags, out int return_code);
        
        /// <summary>
        /// The code goes in as a BSTR that the marshaller allocates and frees, and success or
        /// failure comes back only through return_code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void InputActivationCode([In] [MarshalAs(UnmanagedType.BStr)] string ActivationCode, out int return_code);
        
        /// <summary>
        /// RequestedAuthCodeID selects the authorization definition, and the request text returns
        /// as an out BSTR that the marshaller copies into a managed string; read it together with
        /// return_code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void RequestActivation([In] int RequestedAuthCodeID, [MarshalAs(UnmanagedType.BStr)] out string AuthRequestCode, out int return_code);
        
        /// <summary>
        /// Yields a confirmation code plus status; RequestDeactivationEx has the same outputs and
        /// adds a log location input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void RequestDeactivation([MarshalAs(UnmanagedType.BStr)] out string DeactivationConfirmationCode, out int return_code);
        
        /// <summary>
        /// Takes no input and yields only a status code, unlike RequestDeactivation, which also
        /// produces a confirmation code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void ForceDeactivate(out int return_code);
        
        /// <summary>
        /// Reads the state of one authorization ID. In COM interfaces, out bool values marshal as
        /// VARIANT_BOOL by default. GetAuthorizationDetailsEx returns the same values plus the
        /// stored serial number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void GetAuthorizationDetails([In] int AuthorizationCodeID, out bool Activated, out int ParameterValue, out int return_code);
        
        /// <summary>
        /// The write counterpart needs an authorization password in addition to the ID, flag and
        /// parameter that GetAuthorizationDetails returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void SetAuthorizationDetails([In] int AuthorizationCodeID, [In] [MarshalAs(UnmanagedType.BStr)] string AuthPassword, [In] bool Activated, [In] int ParameterValue, out int return_code);
        
        /// <summary>
        /// Maps a return_code from the other members to a message; it has no status output of its
        /// own, so a failure here can only appear as a COM exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void ReturnCodeToMessage([In] int return_code, [MarshalAs(UnmanagedType.BStr)] out string Message);
        
        /// <summary>
        /// The date arrives as separate integers, so callers build any DateTime themselves, e.g.
        /// new DateTime(ExpireYear, ExpireMonth, ExpireDay, ExpireHour, ExpireMinute, 0); that
        /// constructor throws ArgumentOutOfRangeException for fields such as year 0 or month 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void GetExpireDate(out int ExpireYear, out int ExpireMonth, out int ExpireDay, out int ExpireHour, out int ExpireMinute, out bool IsExpireType);
        
        /// <summary>
        /// Same six-output layout as GetExpireDate, so one conversion helper can serve both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void GetHardExpireDate(out int ExpireYear, out int ExpireMonth, out int ExpireDay, out int ExpireHour, out int ExpireMinute, out bool IsExpireType);
        
        /// <summary>
        /// Same layout again; GetExpirePeriodDuration gives the period as one integer with a status
        /// code instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void GetExpirePeriodDate(out int ExpireYear, out int ExpireMonth, out int ExpireDay, out int ExpireHour, out int ExpireMinute, out bool IsExpireType);
        
        /// <summary>
        /// Remaining count, limit and count come from three separate calls, each with its own
        /// IsExpireType flag, so comparing them takes three calls to the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void GetExecutionsRemaining(out int ExecutionsRemaining, out bool IsExpireType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void GetExecutionLimit(out int ExecutionLimit, out bool IsExpireType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void GetExecutionCount(out int ExecutionCount, out bool IsExpireType);
        
        /// <summary>
        /// User-defined strings, dates and numbers are each addressed by an integer Index; nothing
        /// in this declaration checks the index range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        void GetUDString([In] int Index, [MarshalAs(UnmanagedType.BStr)] out string UDString);
        
        /// <summary>
        /// The user-defined setters have no return_code, so a rejected index or value can surface
        /// only as a COM exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void SetUDString([In] int Index, [In] [MarshalAs(UnmanagedType.BStr)] string UDString);
        
        /// <summary>
        /// Only year, month and day come back, with no time part.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void GetUDDate([In] int Index, out int UDDateYear, out int UDDateMonth, out int UDDateDay);
        
        /// <summary>
        /// Takes the same three fields that GetUDDate returns, so a value that was read can be
        /// written back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void SetUDDate([In] int Index, [In] int UDDateYear, [In] int UDDateMonth, [In] int UDDateDay);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void GetUDNumber([In] int Index, out int UDNumber);
        
        /// <summary>
        /// Like SetUDString, there is no status output here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void SetUDNumber([In] int Index, [In] int UDNumber);
        
        /// <summary>
        /// Host and user text fields form Get/Set pairs: each getter returns one BSTR through an
        /// out parameter and each setter takes one, with no status code in either direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void GetHostProductName([MarshalAs(UnmanagedType.BStr)] out string HostProductName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetHostProductName([In] [MarshalAs(UnmanagedType.BStr)] string HostProductName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void GetHostDescription([MarshalAs(UnmanagedType.BStr)] out string HostDescription);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetHostDescription([In] [MarshalAs(UnmanagedType.BStr)] string HostDescription);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void GetHostSerialNumber([MarshalAs(UnmanagedType.BStr)] out string HostSerialNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetHostSerialNumber([In] [MarshalAs(UnmanagedType.BStr)] string HostSerialNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void GetCoName([MarshalAs(UnmanagedType.BStr)] out string CoName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void SetCoName([In] [MarshalAs(UnmanagedType.BStr)] string CoName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GetUserName([MarshalAs(UnmanagedType.BStr)] out string UserName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void SetUserName([In] [MarshalAs(UnmanagedType.BStr)] string UserName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void GetUserAddress1([MarshalAs(UnmanagedType.BStr)] out string UserAddress1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void SetUserAddress1([In] [MarshalAs(UnmanagedType.BStr)] string UserAddress1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void GetUserAddress2([MarshalAs(UnmanagedType.BStr)] out string UserAddress2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void SetUserAddress2([In] [MarshalAs(UnmanagedType.BStr)] string UserAddress2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void GetUserAddress3([MarshalAs(UnmanagedType.BStr)] out string UserAddress3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void SetUserAddress3([In] [MarshalAs(UnmanagedType.BStr)] string UserAddress3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void GetUserPhone([MarshalAs(UnmanagedType.BStr)] out string UserPhone);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void SetUserPhone([In] [MarshalAs(UnmanagedType.BStr)] string UserPhone);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void GetUserEMail([MarshalAs(UnmanagedType.BStr)] out string UserEMail);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void SetUserEMail([In] [MarshalAs(UnmanagedType.BStr)] string UserEMail);

        /// <summary>
        /// No matching getter is declared, so callers cannot read back the string they set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void SetPrependFingerPrintString([In] [MarshalAs(UnmanagedType.BStr)] string PrependedFingerPrintString);

        /// <summary>
        /// Takes and returns nothing; its outcome is observable only through exceptions or later
        /// queries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void ForceRecover();

        /// <summary>
        /// Returns a single out bool rather than a return_code, so it gives no reason when the
        /// answer is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        void IsSystemAuthorized(out bool IsAuthorized);

        /// <summary>
        /// Only a status code comes back; read the expiry values through the getters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void ValidateExpiration(out int return_code);
        
        /// <summary>
        /// Returns two forms of the machine fingerprint: an integer and a full-length string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        void GetHostMachineFingerPrints(out int EmbedLengthFingerPrint, [MarshalAs(UnmanagedType.BStr)] out string FullLengthFingerPrintStr);
        
        /// <summary>
        /// Unlike InputActivationCode, it returns IsValid and ValidatedAuthDefID in addition to
        /// return_code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void ValidateActivationCode([In] [MarshalAs(UnmanagedType.BStr)] string ActivationCode, out bool IsValid, out int ValidatedAuthDefID, out int return_code);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void GetExpirePeriodDuration(out int PeriodDuration, out int return_code);
        
        /// <summary>
        /// The last-used time comes as five integer fields plus status, the same split as the
        /// expiry getters but without IsExpireType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void GetLastUsedDateTime(out int LUDTYear, out int LUDTMo, out int LUDTDay, out int LUDTHour, out int LUDTMin, out int return_code);
        
        /// <summary>
        /// The ID parameter is named AuthorizationCodeID here but AuthorizationDefinitionID in
        /// SetAuthorizationDetailsEx; both are plain ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void GetAuthorizationDetailsEx([In] int AuthorizationCodeID, out bool Activated, out int ParameterReceived, [MarshalAs(UnmanagedType.BStr)] out string StoredSerialNumber, out int return_code);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        void SetAuthorizationDetailsEx([In] int AuthorizationDefinitionID, [In] [MarshalAs(UnmanagedType.BStr)] string AuthPassword, [In] bool Activated, [In] int ParameterValue, [In] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, out int return_code);
        
        /// <summary>
        /// All serial numbers arrive in one string, and nothing here parses or splits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void GetAllSerialNumbers([MarshalAs(UnmanagedType.BStr)] out string SerialNumberList);
        
        /// <summary>
        /// Reports through out bool Success instead of a return_code, so ReturnCodeToMessage cannot
        /// explain a failure; the proxy password is passed as a plain BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void SetProxyServerInfo([In] bool UseProxyServer, [In] [MarshalAs(UnmanagedType.BStr)] string ProxyServerName, [In] int ProxyPort, [In] bool UseProxyAuthentication, [In] [MarshalAs(UnmanagedType.BStr)] string ProxyUserName, [In] [MarshalAs(UnmanagedType.BStr)] string ProxyPassword, out bool Success);
        
        /// <summary>
        /// Returns all six proxy settings, ProxyPassword included, as managed strings once
        /// marshalled, plus Success.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void GetProxyServerInfo(out bool UseProxyServer, [MarshalAs(UnmanagedType.BStr)] out string ProxyServerName, out int ProxyPort, out bool UseProxyAuthentication, [MarshalAs(UnmanagedType.BStr)] out string ProxyUserName, [MarshalAs(UnmanagedType.BStr)] out string ProxyPassword, out bool Success);
        
        /// <summary>
        /// The check-in calls select their target by authorization definition ID, by serial number
        /// string, or with no argument; each returns only a status code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void SNCheckInByID([In] int AuthDefID, out int return_code);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        void SNCheckInBySN([In] [MarshalAs(UnmanagedType.BStr)] string ASerialNumber, out int return_code);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        void SNCheckInCopyProtection(out int return_code);
        
        /// <summary>
        /// Serial number in, status code out, with no activation text returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        void AutoActivateSerialNumber([In] [MarshalAs(UnmanagedType.BStr)] string ASerialNumber, out int return_code);
        
        /// <summary>
        /// Takes the URL and a complete proxy setup as its own arguments, shaped like
        /// SetProxyServerInfo but returning a return_code instead of Success.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        void QuickTestCheckPointConnection([In] [MarshalAs(UnmanagedType.BStr)] string CheckPointURL, [In] bool UseProxyServer, [In] [MarshalAs(UnmanagedType.BStr)] string ProxyServerName, [In] int ProxyPort, [In] bool UseProxyAuthentication, [In] [MarshalAs(UnmanagedType.BStr)] string ProxyUserName, [In] [MarshalAs(UnmanagedType.BStr)] string ProxyPassword, out int return_code);

        /// <summary>
        /// Same as InputActivationCode plus a serial number argument, with status through
        /// return_code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        void InputActivationCodeSN([In] [MarshalAs(UnmanagedType.BStr)] string ActivationCode, [In] [MarshalAs(UnmanagedType.BStr)] string SerialNumber, out int return_code);
        
        /// <summary>
        /// The check point, buy now, product, register info and support URLs are plain string
        /// Get/Set pairs without status codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        void GetCheckPointURL([MarshalAs(UnmanagedType.BStr)] out string CheckPointURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        void SetCheckPointURL([In] [MarshalAs(UnmanagedType.BStr)] string CheckPointURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        void GetBuyNowURL([MarshalAs(UnmanagedType.BStr)] out string BuyNowURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        void SetBuyNowURL([In] [MarshalAs(UnmanagedType.BStr)] string BuyNowURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        void GetProductURL([MarshalAs(UnmanagedType.BStr)] out string ProductURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        void SetProductURL([In] [MarshalAs(UnmanagedType.BStr)] string ProductURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        void GetRegisterInfoURL([MarshalAs(UnmanagedType.BStr)] out string RegisterInfoURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        void SetRegisterInfoURL([In] [MarshalAs(UnmanagedType.BStr)] string RegisterInfoURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        void GetSupportURL([MarshalAs(UnmanagedType.BStr)] out string SupportURL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(68)]
        void SetSupportURL([In] [MarshalAs(UnmanagedType.BStr)] string SupportURL);
        
        /// <summary>
        /// The argument is a plain int passed to the object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        void SetYCoreInterface([In] int AYCoreInterface);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so failures show only as COM exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        void WriteIronWrapKeys();
        
        /// <summary>
        /// Both SecondsRemaining and IsExpireDurationType are ref, so the caller must initialize
        /// them first and reads the updated values afterwards; e.g. int s = 0; bool t = false;
        /// GetExpireDurationTimeRemaining(ref s, true, ref t). ForceUpdate is the only pure input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        void GetExpireDurationTimeRemaining([In] [Out] ref int SecondsRemaining, [In] bool ForceUpdate, [In] [Out] ref bool IsExpireDurationType);
        
        /// <summary>
        /// Takes a single bool Pause and returns no status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        void ControlExpireDurationMonitor([In] bool Pause);
        
        /// <summary>
        /// DispIds from 201 start a separate numbering range. LogLocation follows the out
        /// parameters, and the declared order must match the COM signature exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        void RequestDeactivationEx([MarshalAs(UnmanagedType.BStr)] out string DeactivationConfirmationCode, out int return_code, [In] [MarshalAs(UnmanagedType.BStr)] string LogLocation);
        
        /// <summary>
        /// Adds the same trailing LogLocation input to SNCheckInCopyProtection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        void SNCheckInCopyProtectionEx(out int return_code, [In] [MarshalAs(UnmanagedType.BStr)] string LogLocation);
        
        /// <summary>
        /// Serial number in, status code out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        void VerifySNstatus([In] [MarshalAs(UnmanagedType.BStr)] string ASerialNumber, out int return_code);
        
        /// <summary>
        /// Adds bool AutoRun to the parameters of StartUp and otherwise takes the same inputs in
        /// the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        void StartUpEx([In] [MarshalAs(UnmanagedType.BStr)] string MainLFName, [In] [MarshalAs(UnmanagedType.BStr)] string MainLFPassword, [In] [MarshalAs(UnmanagedType.BStr)] string GlobalAuthPassword, [In] int FPCode, [In] int DebugFlags, [In] bool AutoRun, out int return_code);
        
        /// <summary>
        /// Takes nothing and returns only return_code, which is read the same way as for the other
        /// status-returning calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        void Run(out int return_code);
    }
}
