using System;
using System.Collections.Generic;
using CTG_Entities;
using CTG_Entities.Utilities;
using Xunit;

namespace Tests
{
    public class CTGEntitiesTests
    {
        [Fact]
        public void ArgumentValidationThrowsOnBadValues()
        {
            ArgumentValidation.CheckForEmptyString("a", "name");
            ArgumentValidation.CheckNonNegative(0, "n");
            Assert.Contains("name", Assert.Throws<ArgumentException>(() => ArgumentValidation.CheckForEmptyString("", "name")).Message);
            Assert.Throws<ArgumentNullException>(() => ArgumentValidation.CheckForEmptyString(null, "name"));
            Assert.Equal("n", Assert.Throws<ArgumentException>(() => ArgumentValidation.CheckPositive(0, "n")).ParamName);
            Assert.Throws<ArgumentException>(() => ArgumentValidation.CheckNonNegative(-1, "n"));
        }

        [Fact]
        public void ApplicationModeInstallUpdateUninstall()
        {
            string dir = System.IO.Path.GetTempPath();
            Assert.Equal(0, new ApplicationModeUpgrader(new List<string> { "Install", dir, "CFR" }).ExecuteUpdate());
            Assert.Equal((int)EnumApplicationMode.CFR, new ApplicationModeUpgrader(new List<string> { "Update", dir }).ExecuteUpdate());
            Assert.Equal(0, new ApplicationModeUpgrader(new List<string> { "Uninstall", dir }).ExecuteUpdate());
            Assert.Equal(-1, new ApplicationModeUpgrader(new List<string> { "Update", dir }).ExecuteUpdate());
        }

        [Fact]
        public void ApplicationModeBadInputFails()
        {
            Assert.Equal(-1, new ApplicationModeUpgrader(new List<string> { "Install", "/tmp", "NoSuchMode" }).ExecuteUpdate());
            Assert.Equal(-1, new ApplicationModeUpgrader(new List<string> { "Repair" }).ExecuteUpdate());
        }
    }
}
