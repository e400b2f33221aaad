using DataAccess.FunctionPriviledge;
using LuaFrameWork;
using Xunit;

namespace DataAccess.Tests
{
    public class FunctionPriviledgeTests
    {
        /// <summary>The helper is one per process, fixed by its first user: here the privilege
        /// manager, who may use the privilege list (506) alone while privileges are controlled.</summary>
        [Fact]
        public void PriviledgeManagerIsGrantedFunction506OnlyUnlessPriviledgesAreNotControlled()
        {
            CallBackClass.PriviledgeManager = "PM01";
            CallBackClass.EnablePriviledgeControl = "1";
            UserFunctionPriviledgeHelper helper = UserFunctionPriviledgeHelper.GetInstance("PM01");

            Assert.True(helper.GetCurrentUserPriviledge("506"));
            Assert.False(helper.GetCurrentUserPriviledge("520"));

            CallBackClass.EnablePriviledgeControl = "0";
            Assert.True(helper.GetCurrentUserPriviledge("520"));
            CallBackClass.EnablePriviledgeControl = "1";
        }
    }
}
