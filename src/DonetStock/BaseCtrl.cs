using System.Drawing;
using System.Windows.Forms;

namespace DonetStock
{
    /// <summary>
    /// 各种控件的基类，每个控件都有共同的外观（尽量扁平化）和基本行为
    /// </summary>
    public abstract class BaseCtrl
    {
        private DynamicDiv parent;
        /// <summary>
        /// 将控件绘制到一个图片
        /// </summary>
        /// <param name="g">要绘制到的图片的图形接口</param>
        public abstract void DrawToImage(Graphics g);
        /// <summary>
        /// 鼠标点击事件响应
        /// </summary>
        /// <param name="mp">点击的鼠标位置坐标</param>
        public abstract void OnClick(Point mp);

        /// <summary>
        /// 设置和返回一个组件的父对象
        /// </summary>
        public DynamicDiv Parent
        {
            get { return parent; }
            set { parent = value; }
        }
    }
}
