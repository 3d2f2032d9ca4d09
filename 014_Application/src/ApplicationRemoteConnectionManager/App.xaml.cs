namespace ApplicationRemoteConnectionManager
{
    public partial class App : System.Windows.Application
    {
    }
}
