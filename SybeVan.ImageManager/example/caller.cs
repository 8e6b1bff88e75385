// Example caller of the image manager service (001): connects to its remoting endpoint and runs each remote call
// on a folder it makes. Run it with SybeVan.ImageManager/example/caller while the service runs
// (SybeVan.ImageManager/start). Port and password come from the service's ImageManager.exe.config;
// IMAGEMANAGER_PORT / IMAGEMANAGER_PASSWORD override them.
using System;
using System.IO;
using System.Configuration;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using SybeVan.ImageManager;

static class Caller
{
    static void Main()
    {
        var exe = typeof(IImageManagerFactory).Assembly.Location;
        var settings = ConfigurationManager.OpenExeConfiguration(exe).AppSettings.Settings;
        var port = Environment.GetEnvironmentVariable("IMAGEMANAGER_PORT") ?? settings["Image Manager TCP Port"].Value;
        var password = Environment.GetEnvironmentVariable("IMAGEMANAGER_PASSWORD") ?? settings["Image Manager Password"].Value;

        ChannelServices.RegisterChannel(new TcpClientChannel(), false);
        var factory = (IImageManagerFactory)Activator.GetObject(typeof(IImageManagerFactory), "tcp://localhost:" + port + "/IImageManagerFactoryEndPoint");
        for (int tries = 0; ; tries++)
        {
            // a service just started opens its endpoint within a few seconds
            try { Console.WriteLine("TestConnection: " + factory.TestConnection()); break; }
            catch (Exception e) when (tries < 30) { Console.WriteLine("TestConnection: " + e.Message + " (retrying)"); System.Threading.Thread.Sleep(1000); }
        }
        Console.WriteLine("CreateIImageManager(wrong password): " + (factory.CreateIImageManager(password + "-wrong") == null ? "refused" : "accepted"));
        var manager = factory.CreateIImageManager(password);
        Console.WriteLine("CreateIImageManager(password): " + (manager != null ? "connected" : "refused"));
        if (manager == null)
            Environment.Exit(1);

        // IMAGEMANAGER_FOLDER=<dir>: manage that folder (consolidation and verification on, daily run at
        // IMAGEMANAGER_DAILY_START=hh:mm:ss, keep-days IMAGEMANAGER_KEEP_DAYS), leave it managed and print its log
        var chosen = Environment.GetEnvironmentVariable("IMAGEMANAGER_FOLDER");
        if (chosen != null)
        {
            ImageManagerPolicy managed = null;
            for (int tries = 0; managed == null; tries++)
            {
                try { managed = Array.Find(manager.GetPolicies(), p => p.watchPath == chosen); }
                catch (Exception e) when (tries < 30) { Console.WriteLine("GetPolicies: " + e.Message + " (retrying)"); System.Threading.Thread.Sleep(1000); continue; }
                if (managed != null)
                    break;
                manager.AddPolicy(new ImageManagerPolicy { watchPath = chosen, dailyCollapseStart = TimeSpan.Parse(Environment.GetEnvironmentVariable("IMAGEMANAGER_DAILY_START") ?? "02:00:00"),
                    keepDays = int.Parse(Environment.GetEnvironmentVariable("IMAGEMANAGER_KEEP_DAYS") ?? "7"), keepDaysCollapseDaily = 30, keepDaysCollapseWeekly = 90,
                    verifyDaysBetween = 14, collapse = true, verify = true });
                Console.WriteLine("AddPolicy: " + chosen);
            }
            Console.WriteLine("GetPolicyLog:\n" + manager.GetPolicyLog(managed.policyGuid, DateTime.Today.AddDays(-1)));
            return;
        }

        var folder = Path.Combine(Path.GetTempPath(), "imagemanager-example-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(Path.Combine(folder, "Images"));
        File.WriteAllText(Path.Combine(folder, "readme.txt"), "example folder");

        var policy = new ImageManagerPolicy();
        policy.watchPath = folder;
        policy.dailyCollapseStart = new TimeSpan(2, 0, 0);
        policy.keepDays = 7;
        policy.keepDaysCollapseDaily = 30;
        policy.keepDaysCollapseWeekly = 90;
        policy.verifyDaysBetween = 14;
        for (int tries = 0; ; tries++)
        {
            try { manager.AddPolicy(policy); break; }
            catch (Exception e) when (tries < 30) { Console.WriteLine("AddPolicy: " + e.Message + " (retrying)"); System.Threading.Thread.Sleep(1000); }
        }
        Console.WriteLine("AddPolicy: " + folder);

        ImageManagerPolicy added = null;
        foreach (var p in manager.GetPolicies())
        {
            Console.WriteLine("GetPolicies: {0} {1} keepDays={2} keepDaysCollapseDaily={3} keepDaysCollapseWeekly={4} delete={5} collapse={6} verify={7} verifyDays={8} dailyStart={9}",
                p.policyGuid, p.watchPath, p.keepDays, p.keepDaysCollapseDaily, p.keepDaysCollapseWeekly, p.deleteFilesPolicy, p.collapse, p.verify, p.verifyDaysBetween, p.dailyCollapseStart);
            if (p.watchPath == folder) added = p;
        }

        added.keepDays = 10;
        added.deleteFilesPolicy = true;
        manager.EditPolicy(added);
        foreach (var p in manager.GetPolicies())
            if (p.policyGuid == added.policyGuid)
                Console.WriteLine("EditPolicy: keepDays={0} delete={1}", p.keepDays, p.deleteFilesPolicy);

        ulong files, size, free, total;
        manager.GetPolicyFileSpaceUsage(added.policyGuid, out files, out size, out free, out total);
        Console.WriteLine("GetPolicyFileSpaceUsage: {0} files, {1} bytes; volume {2} bytes free of {3}", files, size, free, total);
        // the watch thread opens the folder's log when it has synchronised the folder
        string log = "";
        for (int tries = 0; tries < 20 && log.Length == 0; tries++, System.Threading.Thread.Sleep(500))
            log = manager.GetPolicyLog(added.policyGuid, DateTime.Today);
        Console.WriteLine("GetPolicyLog:\n" + log);
        Console.WriteLine("GetSubdirectories: " + string.Join(", ", manager.GetSubdirectories(folder)));
        Console.WriteLine("GetSubdirectories(null): " + string.Join(", ", manager.GetSubdirectories(null)));

        manager.DeletePolicy(added);
        Console.WriteLine("DeletePolicy: " + (Array.Find(manager.GetPolicies(), p => p.policyGuid == added.policyGuid) == null ? "removed" : "still listed"));
        Directory.Delete(folder, true);
    }
}
