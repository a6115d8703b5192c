// Stand-in for the IIS management library: an IIS host is not rebuilt here. It holds an empty
// server (no sites, no application pools), so the upgrade tool's IIS steps find nothing to touch.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public enum ObjectState { Starting = 0, Started = 1, Stopping = 2, Stopped = 3, Unknown = 4 }

    public class ServerManager
    {
        public ApplicationPoolCollection ApplicationPools { get; } = new ApplicationPoolCollection();
        public SiteCollection Sites { get; } = new SiteCollection();
        public void CommitChanges() { }
    }

    public class ApplicationPool
    {
        public string Name { get; set; }
        public ObjectState State { get; private set; } = ObjectState.Stopped;
        public bool Enable32BitAppOnWin64 { get; set; }
        public ObjectState Start() { State = ObjectState.Started; return State; }
        public ObjectState Stop() { State = ObjectState.Stopped; return State; }
    }

    public class ApplicationPoolCollection : List<ApplicationPool>
    {
        public ApplicationPool this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    public class Site
    {
        public string Name { get; set; }
        public ApplicationCollection Applications { get; } = new ApplicationCollection();
    }

    public class SiteCollection : List<Site>
    {
        public Site this[string name] => this.FirstOrDefault(s => s.Name == name);
    }

    public class Application
    {
        public string Path { get; set; }
        public string ApplicationPoolName { get; set; }
        public VirtualDirectoryCollection VirtualDirectories { get; } = new VirtualDirectoryCollection();
    }

    public class ApplicationCollection : List<Application>
    {
        public Application this[string path] => this.FirstOrDefault(a => a.Path == path);
    }

    public class VirtualDirectory
    {
        public string Path { get; set; }
        public string PhysicalPath { get; set; }
    }

    public class VirtualDirectoryCollection : List<VirtualDirectory> { }
}
