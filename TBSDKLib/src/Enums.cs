/*
 * Option sets for the FTP component's settings, and the command codes that OnCommandDone reports.
 * Members take 0, 1, 2 and on in declaration order, so inserting one shifts the values of those
 * after it.
 */
namespace TBSDKLib
{
    public enum enumFTPServerType
    {
        serverTypeUnknown,
        serverTypeUnix,
        serverTypeVMS,
        serverTypeNetware,
        serverTypeNT,
        serverTypeMacOS,
        serverTypeMVS,
        serverTypeAS400,
        serverTypeOS2,
        serverTypeTandem,
        serverTypeVOS,
        serverTypeAIX
    }

    public enum enumOTP
    {
        otpNone,
        otpMD4,
        otpMD5
    }

    public enum enumProxyType
    {
        proxyNone,
        proxyHTTP,
        proxySOCKS5,
        proxySOCKS4A,
        proxySOCKS4,
        proxySiteUser,
        proxyOPEN,
        proxyTransparent,
        proxyUSERremoteID_remotehost_port,
        proxyUSERremoteID_remotehost32port,
        proxyUSERfireID_remotehost,
        proxyUSERremoteID_remotehost32fireID,
        proxyUSERremoteID_fireID_remotehost,
        proxyCheckpoint
    }

    public enum enumSecureConnType
    {
        connStandard,
        connSSLImplicit,
        connSSLExplicit,
        connTLSExplicit,
        connSFTP
    }

    /// <summary>
    /// Chosen separately for each direction through FilenameCaseDownload and FilenameCaseUpload.
    /// </summary>
    public enum enumFilenameCase
    {
        casePreserve,
        caseForceLower,
        caseForceUpper,
        caseFirstCharUpper
    }

    /// <summary>
    /// Cdup reports COMMAND_CDUP through OnCommandDone, together with its error number.
    /// </summary>
    public enum enumCommand
    {
        COMMAND_CWD,
        COMMAND_CDUP
    }
}
