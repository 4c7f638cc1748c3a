// Stand-in for the CIA_CSS broker library and the hospital's server, which can't be had here.
namespace CIA_CSS
{
    /// <summary>
    /// A session with the server, through which remote procedures are run.
    /// </summary>
    public interface ICSS_Session
    {
        string CallRPCStr(string rpc_name, object[] parameters);
    }
}
