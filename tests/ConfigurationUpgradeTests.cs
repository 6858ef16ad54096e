/*
 * Runs the configuration upgrade program's entry point inside the test process with command-line
 * values, then checks its exit code and its effect on a serialised cytometer configuration.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BeldeVel;
using CTG_ConfigurationUpgradeUtils;
using Xunit;

namespace Tests
{
    public class ConfigurationUpgradeTests
    {
        private static int RunProgram(params string[] args)
        {
            // The assembly's entry point is invoked with the argument array as its single
            // parameter, and its return value is cast to int as the exit code.
            return (int)typeof(CTG_ConfigurationUpgrader).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void FewerThanSevenValuesExitsOne()
        {
            // Only four values are given where seven are needed, so the program exits with 1.
            Assert.Equal(1, RunProgram("-old", "Update", "/tmp", "1.0"));
        }

        [Fact]
        public void UpdateUpgradesInstalledCytometerConfiguration()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Cytometer.cfg");
            using (FileStream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, new CytometerInfo { CytometerVersion = "1.0" });

            // The values are the action, folder, old and new versions, the two configuration file
            // names and a log path. Exit code 0 is expected, and the file's version must change
            // from 1.0 to 2.0.
            Assert.Equal(0, RunProgram("-old", "Update", folder, "1.0", "2.0", "Cytometer.cfg", "Carrier.cfg", Path.Combine(folder, "upgrade.log")));

            using (FileStream stream = File.OpenRead(file))
                Assert.Equal("2.0", ((CytometerInfo)new BinaryFormatter().Deserialize(stream)).CytometerVersion);
            Directory.Delete(folder, true);
        }
    }
}
