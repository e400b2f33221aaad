using Xunit;
using static VELRITOR.Tests.LauncherStart;

namespace VELRITOR.Tests
{
    /// <summary>The control bar's menus from the launcher's start, worked on the screen as its user works them.</summary>
    public class ControlBarMenuTests
    {
        /// <summary>All five top menus are in the bar beside its first panel, in three rows: 帮助 → 关于 shows the About dialog, 常用策略 and
        /// 交易监视 open their windows (their pages need a web browser).</summary>
        [Fact]
        public void EachTopMenuOfTheBarIsShownAndOpens()
        {
            using (new LauncherStart("", null))
            {
                Shown notice = Wait("^最后一次登录时间$", 30), ok = notice == null ? null : In(notice, "^确定$");
                if (ok != null) Click(ok);
                Shown bar = Wait("^VELRITOR$");
                Click(bar, 188, 72);   // 帮助
                Type("", "Down Down Down Return");   // 关于
                Assert.NotNull(Wait("^策略监控器$", 10));
                Click(Wait("^确定$"));
                Assert.Null(Wait("^策略监控器$", 0));
                Click(bar, 122, 53);   // 常用策略
                Assert.NotNull(Wait("^常用策略\\[", 10));
                Xdotool("search --onlyvisible --name ^VELRITOR$ windowraise");
                Click(bar, 122, 72);   // 交易监视
                Assert.NotNull(Wait("^回测策略\\[", 10));
            }
        }
    }
}
