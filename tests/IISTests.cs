/*
 * Exercises IISManagement through the collections it returns: adding and removing sites and
 * virtual dirs, then reading them back with a fresh GetIISWebServers call. Each test uses its own
 * site names, since all of them share one metabase for the process.
 */
using System;
using PRILELIN;
using Xunit;

public class IISTests
{
    static IISWebServer AddSite(string comment, int port, string path)
    {
        IISWebServer WebServer = new IISWebServer();
        WebServer.ServerComment = comment;
        WebServer.Port = port;
        WebServer.Path = path;
        // Adding to the collection is expected to create the site and fill in index, which the
        // tests compare.
        IISManagement.GetIISWebServers().Add(WebServer);
        return WebServer;
    }

    [Fact]
    public void SiteIsCreatedFoundAndRemoved()
    {
        IISWebServer added = AddSite("Shop", 8080, "/srv/shop");

        IISWebServerCollection sites = IISManagement.GetIISWebServers();
        // Looks up with another case and surrounding spaces, which the indexer is expected to
        // ignore.
        IISWebServer site = sites["  SHOP "];
        Assert.Equal(added.index, site.index);
        Assert.Equal("Shop", site.ServerComment);
        Assert.Equal(8080, site.Port);
        Assert.Equal("/srv/shop", site.Path);
        // A new site is expected to be running, since creation ends by starting it.
        Assert.Equal(IISServerState.Started, site.ServerState);
        Assert.True(sites.Contains(" shop"));
        Assert.True(sites.Contains(added.index));

        sites.Remove(site);
        Assert.False(IISManagement.GetIISWebServers().Contains("Shop"));
    }

    [Fact]
    public void NewSiteTakesTheLowestFreeIndex()
    {
        IISWebServer first = AddSite("First", 81, "/srv/first");
        IISWebServer second = AddSite("Second", 82, "/srv/second");
        Assert.True(second.index > first.index);
        IISWebServerCollection sites = IISManagement.GetIISWebServers();
        // Freeing First's index lets Third reuse it: with First at 1 and Second at 2, Third gets
        // 1.
        sites.Remove(sites["First"]);

        IISWebServer third = AddSite("Third", 83, "/srv/third");
        Assert.Equal(first.index, third.index);
    }

    [Fact]
    public void VirtualDirIsCreatedReplacedAndRemoved()
    {
        IISWebServer added = AddSite("Blog", 8081, "/srv/blog");
        IISWebVirtualDir dir = new IISWebVirtualDir("Blog");
        dir.Name = "Images";
        dir.Path = "/srv/images";
        dir.AccessScript = false;
        dir.DefaultDoc = "default.htm";
        added.WebVirtualDirs.Add(dir);

        IISWebVirtualDir listed = IISManagement.GetIISWebServers()["Blog"].WebVirtualDirs["images"];
        Assert.Equal("Images", listed.Name);
        Assert.Equal("/srv/images", listed.Path);
        // AccessRead and EnableDefaultDoc were never set, so these check a new dir's defaults.
        Assert.True(listed.AccessRead);
        Assert.False(listed.AccessScript);
        Assert.Equal("default.htm", listed.DefaultDoc);
        Assert.True(listed.EnableDefaultDoc);

        IISWebVirtualDir again = new IISWebVirtualDir("Blog");
        // Same name in another case, so Child finds the existing dir and it is overwritten rather
        // than added twice.
        again.Name = "IMAGES";
        again.Path = "/srv/pictures";
        added.WebVirtualDirs.Add(again);
        IISWebVirtualDirCollection dirs = IISManagement.GetIISWebServers()["Blog"].WebVirtualDirs;
        Assert.Single(dirs);
        Assert.Equal("/srv/pictures", dirs["Images"].Path);

        // With Replace false, an existing dir makes CreateIISWebVirtualDir throw.
        Assert.Throws<Exception>(() => IISManagement.CreateIISWebVirtualDir(again, false));

        dirs.Remove(dirs["Images"]);
        Assert.Empty(IISManagement.GetIISWebServers()["Blog"].WebVirtualDirs);
        Assert.Throws<Exception>(() => new IISWebVirtualDir(""));
    }

    [Fact]
    public void VirtualDirWithoutParentGoesUnderTheSiteItNames()
    {
        AddSite("News", 8082, "/srv/news");
        IISWebVirtualDir dir = new IISWebVirtualDir(" news ");
        dir.Name = "Archive";
        dir.Path = "/srv/archive";
        // dir has no Parent, so SiteRoot finds the site by the name " news ".
        IISManagement.CreateIISWebVirtualDir(dir, true);

        Assert.Equal("/srv/archive", IISManagement.GetIISWebServers()["News"].WebVirtualDirs["Archive"].Path);
    }
}
