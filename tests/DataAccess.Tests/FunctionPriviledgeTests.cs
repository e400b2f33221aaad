using DataAccess.FunctionPriviledge;
using LuaFrameWork;
using Xunit;

namespace DataAccess.Tests
{
    public class FunctionPriviledgeTests
    {
        /// <summary>The helper is one per process, fixed by its first user, and the test runner runs every
        /// test assembly in one process: each test starts it afresh for its own user.</summary>
        private static UserFunctionPriviledgeHelper FreshHelper(string userID)
        {
            foreach (System.Reflection.FieldInfo f in typeof(UserFunctionPriviledgeHelper).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
                if (f.FieldType == typeof(bool) || f.FieldType == typeof(UserFunctionPriviledgeHelper)) f.SetValue(null, f.FieldType == typeof(bool) ? (object)false : null);
            return UserFunctionPriviledgeHelper.GetInstance(userID);
        }

        /// <summary>The privilege manager may use the privilege list (506) alone while privileges are controlled.</summary>
        [Fact]
        public void PriviledgeManagerIsGrantedFunction506OnlyUnlessPriviledgesAreNotControlled()
        {
            CallBackClass.PriviledgeManager = "PM01";
            CallBackClass.EnablePriviledgeControl = "1";
            UserFunctionPriviledgeHelper helper = FreshHelper("PM01");

            Assert.True(helper.GetCurrentUserPriviledge("506"));
            Assert.False(helper.GetCurrentUserPriviledge("520"));

            CallBackClass.EnablePriviledgeControl = "0";
            Assert.True(helper.GetCurrentUserPriviledge("520"));
            CallBackClass.EnablePriviledgeControl = "1";
        }
    }
}
