/*
 * Lets Lua scripts read and write properties of WinForms controls and of the items in their
 * right-click menus, switch and retitle tab pages, add candles to charts and push table updates to
 * grids. Most calls first resolve a scope string through setTargetControls and then walk the
 * control list kept in targetControlsDic under that string. On writes, reflection converts the
 * script's string value to the property's type; on reads, the result is turned back into a string.
 * Each Async method queues its _Impl method on the main form's thread with BeginInvoke, while the
 * matching plain method runs the same _Impl on the caller's thread. The fields propertyInfo,
 * targetControl and subPanel are overwritten by every call that uses them, so they carry state
 * only within one call.
 */
using System;
using System.Data;
using System.Reflection;
using System.Drawing;
using System.Linq;
using System.Data.Common;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        /// <summary>
        /// 指定工作区ID时进入
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="menuName"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="uniqueKeyCode"></param>
        /// <returns></returns>
        private bool SetMenuPropertyByWSID_Impl(string targetScope, string menuName, string property, string value, string uniqueKeyCode)
        {
            // Fails the whole call when the scope can't be resolved for this workspace key; on
            // success the loop below expects a control list stored under targetScope.
            if (!this.setTargetControls(targetScope, uniqueKeyCode)) return false;
            bool find = false;
            // Every control in the scope is searched, so a menu item with the same name in several
            // charts or grids is changed in each of them.
            foreach (Control chartGraphObj in this.targetControlsDic[targetScope])
            {
                // Stays null for controls that are neither charts nor customer grids, and the null
                // check below then skips them.
                ToolStripItemCollection menuItems = null;

                if (chartGraphObj is StockMonitor.Controls.ChartGraphObj)
                    menuItems = (chartGraphObj as StockMonitor.Controls.ChartGraphObj).GetRightMenuItem();
                else if (chartGraphObj is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView)
                    menuItems = (chartGraphObj as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView).GetRightMenuItem();

                // A control whose menu is empty is passed over without affecting the result.
                if (menuItems != null && menuItems.Count > 0)
                {
                    foreach (ToolStripItem menuItem in menuItems)
                    {
                        // Names are matched exactly and case-sensitively, and the loop does not
                        // stop at the first hit, so duplicate names within one menu are all set.
                        if (menuItem.Name == menuName)
                        {
                            // find turns true as soon as one item matches by name, even if setting
                            // its property then fails or throws.
                            find = true;
                            this.propertyInfo = GetToolStripItemPropertyInfo(menuItem, property);
                            // Returning here abandons the remaining items and controls; items
                            // already updated keep their new values.
                            if (this.propertyInfo == null) return false;
                            if (this.propertyInfo.PropertyType == typeof(bool))
                            {
                                // Accepts any casing of true or false, e.g. "True" or "FALSE";
                                // anything else, such as "1", makes the call return false.
                                if (value.ToUpper() == "TRUE")
                                    this.propertyInfo.SetValue(menuItem, true, null);
                                else if (value.ToUpper() == "FALSE")
                                    this.propertyInfo.SetValue(menuItem, false, null);
                                else
                                    return false;
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Color))
                            {
                                Color colorValue = StrategyMonitor.SMGui.Common.ColorHandler.GetColor(value);
                                this.propertyInfo.SetValue(menuItem, colorValue, null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Font))
                            {
                                // FontConverter reads the same text form that
                                // GetMenuPropertyByFlag writes for fonts, so a value read there
                                // can be written back here.
                                System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
                                this.propertyInfo.SetValue(menuItem, fontConverter.ConvertFromString(value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Size))
                            {
                                // Expects "width,height"; e.g. "120, 24" splits into "120" and "
                                // 24", which are trimmed to Size(120, 24), while "120" or "1,2,3"
                                // return false.
                                string[] strArray = value.Split(',');
                                if (strArray.Length != 2) return false;

                                int x, y;

                                // A part that doesn't parse leaves its out value at 0, so
                                // "120,abc" becomes Size(120, 0) rather than failing.
                                int.TryParse(strArray[0].Trim(), out x);
                                int.TryParse(strArray[1].Trim(), out y);

                                Size sizeValue = new Size(x, y);
                                this.propertyInfo.SetValue(menuItem, sizeValue, null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Point))
                            {
                                // Same "x,y" format as Size; e.g. "5,10" gives Point(5, 10), and
                                // an unparsable part becomes 0.
                                string[] strArray = value.Split(',');
                                if (strArray.Length != 2) return false;

                                int x, y;

                                int.TryParse(strArray[0].Trim(), out x);
                                int.TryParse(strArray[1].Trim(), out y);

                                Point pointValue = new Point(x, y);
                                this.propertyInfo.SetValue(menuItem, pointValue, null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(decimal))
                            {
                                // Convert.ToDecimal and the other Convert calls below parse with
                                // the current culture and throw on bad text; this method has no
                                // catch, so the exception reaches the caller.
                                this.propertyInfo.SetValue(menuItem, Convert.ToDecimal(value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(DateTime))
                            {
                                this.propertyInfo.SetValue(menuItem, Convert.ToDateTime(value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(DockStyle))
                            {
                                // Enum.Parse takes a DockStyle name with exact casing, such as
                                // "Fill", or its numeric value; an unknown name throws
                                // ArgumentException.
                                this.propertyInfo.SetValue(menuItem, (DockStyle)Enum.Parse(typeof(DockStyle), value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(double))
                            {
                                this.propertyInfo.SetValue(menuItem, Convert.ToDouble(value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(int))
                            {
                                this.propertyInfo.SetValue(menuItem, Convert.ToInt32(value), null);
                            }
                            else
                            {
                                // Any other property type gets the raw string, which suits string
                                // properties such as Text; for a non-string type SetValue throws.
                                this.propertyInfo.SetValue(menuItem, value, null);
                            }
                        }
                    }
                }
            }
            // True when at least one item matched the name, whatever the number of controls that
            // held it.
            return find;
        }
        /// <summary>
        /// 异步设置菜单属性 by flag
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="menuName"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public bool SetMenuPropertyByFlagAsync(string targetScope, string menuName, string property, string value, int flag)
        {
            // Work is queued only when the main form's window handle exists, because BeginInvoke
            // needs a handle; otherwise nothing is done.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.IsHandleCreated)
            {
                // The delegate is created on first use and kept in a field, so later calls reuse
                // it.
                if (m_SetMenuPropertyByFlagDelegate == null)
                {
                    m_SetMenuPropertyByFlagDelegate = new SetMenuPropertyByFlagDelegate(SetMenuPropertyByFlag_Impl);
                }
                // BeginInvoke returns without waiting, so the found/not-found result of
                // SetMenuPropertyByFlag_Impl is never seen here, and any exception it throws is
                // raised on the UI thread instead of to this caller.
                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.BeginInvoke(
                    this.m_SetMenuPropertyByFlagDelegate, new object[] { targetScope, menuName, property, value, flag });
            }
            // Returns true even when the form handle is missing and nothing was queued.
            return true;
        }
        /// <summary>
        /// 同步设置菜单属性 by flag
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="menuName"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public bool SetMenuPropertyByFlag(string targetScope, string menuName, string property, string value, int flag)
        {
            // Runs on the caller's thread; unlike the Async form, its result tells whether a
            // matching item was found and set.
            return SetMenuPropertyByFlag_Impl(targetScope, menuName, property, value, flag);
        }
        /// <summary>
        /// Follows SetMenuPropertyByWSID_Impl step for step, and only the scope lookup differs,
        /// taking an integer flag instead of a workspace key; a change to the value conversion must
        /// be made in both.
        /// </summary>
        private bool SetMenuPropertyByFlag_Impl(string targetScope, string menuName, string property, string value, int flag)
        {
            // The flag is handed straight to setTargetControls to choose how the scope is
            // resolved.
            if (!this.setTargetControls(targetScope, flag)) return false;
            bool find = false;
            // As in the WSID version, every control in the scope is visited and every same-named
            // item is set.
            foreach (Control chartGraphObj in this.targetControlsDic[targetScope])
            {
                ToolStripItemCollection menuItems = null;

                // Charts and customer grids are the two control types whose right-click menus are
                // reached here.
                if (chartGraphObj is StockMonitor.Controls.ChartGraphObj)
                    menuItems = (chartGraphObj as StockMonitor.Controls.ChartGraphObj).GetRightMenuItem();
                else if (chartGraphObj is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView)
                    menuItems = (chartGraphObj as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView).GetRightMenuItem();

                if (menuItems != null && menuItems.Count > 0)
                {
                    foreach (ToolStripItem menuItem in menuItems)
                    {
                        if (menuItem.Name == menuName)
                        {
                            // Set before the property lookup, so a name match counts as found even
                            // if the conversion that follows fails.
                            find = true;
                            this.propertyInfo = GetToolStripItemPropertyInfo(menuItem, property);
                            // An unknown property name ends the call with false, leaving items
                            // already set changed.
                            if (this.propertyInfo == null) return false;
                            if (this.propertyInfo.PropertyType == typeof(bool))
                            {
                                // Only "TRUE" or "FALSE" in any casing are accepted for bool
                                // properties.
                                if (value.ToUpper() == "TRUE")
                                    this.propertyInfo.SetValue(menuItem, true, null);
                                else if (value.ToUpper() == "FALSE")
                                    this.propertyInfo.SetValue(menuItem, false, null);
                                else
                                    return false;
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Color))
                            {
                                Color colorValue = StrategyMonitor.SMGui.Common.ColorHandler.GetColor(value);
                                this.propertyInfo.SetValue(menuItem, colorValue, null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Font))
                            {
                                System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
                                this.propertyInfo.SetValue(menuItem, fontConverter.ConvertFromString(value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Size))
                            {
                                // Needs exactly two comma-separated parts, e.g. "80,20" becomes
                                // Size(80, 20).
                                string[] strArray = value.Split(',');
                                if (strArray.Length != 2) return false;

                                int x, y;

                                // An unparsable part quietly becomes 0, as in the WSID version.
                                int.TryParse(strArray[0].Trim(), out x);
                                int.TryParse(strArray[1].Trim(), out y);

                                Size sizeValue = new Size(x, y);
                                this.propertyInfo.SetValue(menuItem, sizeValue, null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Point))
                            {
                                // Point values use the same "x,y" text as Size.
                                string[] strArray = value.Split(',');
                                if (strArray.Length != 2) return false;

                                int x, y;

                                int.TryParse(strArray[0].Trim(), out x);
                                int.TryParse(strArray[1].Trim(), out y);

                                Point pointValue = new Point(x, y);
                                this.propertyInfo.SetValue(menuItem, pointValue, null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(decimal))
                            {
                                this.propertyInfo.SetValue(menuItem, Convert.ToDecimal(value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(DateTime))
                            {
                                this.propertyInfo.SetValue(menuItem, Convert.ToDateTime(value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(DockStyle))
                            {
                                // DockStyle must be named exactly, e.g. "Top"; other text throws
                                // and, with no catch here, reaches the caller.
                                this.propertyInfo.SetValue(menuItem, (DockStyle)Enum.Parse(typeof(DockStyle), value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(double))
                            {
                                this.propertyInfo.SetValue(menuItem, Convert.ToDouble(value), null);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(int))
                            {
                                this.propertyInfo.SetValue(menuItem, Convert.ToInt32(value), null);
                            }
                            else
                            {
                                // Fallback for string-typed properties; other unhandled types
                                // throw from SetValue.
                                this.propertyInfo.SetValue(menuItem, value, null);
                            }
                        }
                    }
                }
            }
            // Reports whether any item anywhere in the scope carried the menu name.
            return find;
        }
        /// <summary>
        /// 获取菜单属性 by flag
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="menuName"></param>
        /// <param name="property"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string GetMenuPropertyByFlag(string targetScope, string menuName, string property, int flag)
        {
            // An unresolved scope gives an empty string, which callers can't tell apart from a
            // property whose value is empty.
            if (!setTargetControls(targetScope, flag)) return string.Empty;
            // Guards the [0] below; an empty control list also yields an empty string.
            if (this.targetControlsDic[targetScope].Count <= 0) return string.Empty;
            // Only the first control is read, even though the setters write to every control in
            // the scope.
            this.targetControl = this.targetControlsDic[targetScope][0];

            ToolStripItemCollection menuItems = null;

            // Controls other than charts and customer grids leave menuItems null and fall through
            // to the empty result.
            if (this.targetControl is StockMonitor.Controls.ChartGraphObj)
                menuItems = (this.targetControl as StockMonitor.Controls.ChartGraphObj).GetRightMenuItem();
            else if (this.targetControl is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView)
                menuItems = (this.targetControl as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView).GetRightMenuItem();

            if (menuItems != null && menuItems.Count > 0)
            {
                foreach (ToolStripItem menuItem in menuItems)
                {
                    // The first same-named item whose property exists decides the answer.
                    if (menuItem.Name == menuName)
                    {
                        // Type.GetProperty finds a public property by exact, case-sensitive name
                        // on the item's runtime type; with no match the loop moves on to the next
                        // item with that name.
                        this.propertyInfo = menuItem.GetType().GetProperty(property);
                        if (this.propertyInfo != null)
                        {
                            object val = this.propertyInfo.GetValue(menuItem, null);
                            if (this.propertyInfo.PropertyType == typeof(Color))
                            {
                                // Colors go out through ColorHandler.WriteColor, the counterpart
                                // of the GetColor call the setters use, so the text can be written
                                // back.
                                return StrategyMonitor.SMGui.Common.ColorHandler.WriteColor((Color)val);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Font))
                            {
                                System.Drawing.FontConverter converter = new System.Drawing.FontConverter();
                                // FontConverter produces the font text that the Font branch of the
                                // setters parses.
                                return converter.ConvertToString(val);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Size))
                            {
                                Size size = (Size)val;
                                // Written as "width,height" with no spaces, e.g. "120,24", the
                                // format the Size setter splits on.
                                return size.Width + "," + size.Height;
                            }
                            // Other types use ToString; e.g. a bool true becomes "True", which the
                            // bool setter accepts.
                            return val.ToString();
                        }
                    }
                }
            }
            // No matching item or property gives an empty string.
            return string.Empty;
        }
        /// <summary>
        /// 获取菜单属性
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public string GetMenuProperty(string targetScope, string menuName, string property)
        {
            // Uses a fixed flag of 1, the same value SetProperty, GetProperty and the tab page
            // methods pass.
            return GetMenuPropertyByFlag(targetScope, menuName, property, 1);
        }
		
        /// <summary>
        /// 指定工作区ID时进入
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="menuName"></param>
        /// <param name="property"></param>
        /// <param name="uniqueKeyCode"></param>
        /// <returns></returns>
        public string GetMenuPropertyByWSID(string targetScope, string menuName, string property, string uniqueKeyCode)
        {
            // Same read path as GetMenuPropertyByFlag, except that the scope is resolved with a
            // workspace key.
            if (!this.setTargetControls(targetScope, uniqueKeyCode)) return string.Empty;
            if (this.targetControlsDic[targetScope].Count <= 0) return string.Empty;
            // Reads from the first control of the scope only.
            this.targetControl = this.targetControlsDic[targetScope][0];
            ToolStripItemCollection menuItems = null;

            if (this.targetControl is StockMonitor.Controls.ChartGraphObj)
                menuItems = (this.targetControl as StockMonitor.Controls.ChartGraphObj).GetRightMenuItem();
            else if (this.targetControl is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView)
                menuItems = (this.targetControl as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView).GetRightMenuItem();

            if (menuItems != null && menuItems.Count > 0)
            {
                foreach (ToolStripItem menuItem in menuItems)
                {
                    if (menuItem.Name == menuName)
                    {
                        // Lookup by exact public property name on the item's runtime type; a miss
                        // tries the next same-named item.
                        this.propertyInfo = menuItem.GetType().GetProperty(property);
                        if (this.propertyInfo != null)
                        {
                            object val = this.propertyInfo.GetValue(menuItem, null);
                            if (this.propertyInfo.PropertyType == typeof(Color))
                            {
                                return StrategyMonitor.SMGui.Common.ColorHandler.WriteColor((Color)val);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Font))
                            {
                                System.Drawing.FontConverter converter = new System.Drawing.FontConverter();
                                return converter.ConvertToString(val);
                            }
                            else if (this.propertyInfo.PropertyType == typeof(Size))
                            {
                                Size size = (Size)val;
                                // "width,height" text, matching what the Size setter parses.
                                return size.Width + "," + size.Height;
                            }
                            return val.ToString();
                        }
                    }
                }
            }
            // Empty when no item or property matched.
            return string.Empty;
        }
        /// <summary>
        /// 异步属性设置 by flag
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public bool SetPropertyByFlagAsync(string targetScope, string property, string value, int flag)
        {
            // Queues work only once the main form has a window handle; otherwise the request is
            // dropped.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.IsHandleCreated)
            {
                // Created on first use and cached for later calls.
                if (this.m_SetPropertyByFlagDelegate == null)
                {
                    this.m_SetPropertyByFlagDelegate = new SetPropertyByFlagDelegate(SetPropertyByFlag_Impl);
                }
                // Runs SetPropertyByFlag_Impl on the main form's thread without waiting for its
                // result.
                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.BeginInvoke(
                    this.m_SetPropertyByFlagDelegate, new object[] { targetScope, property, value, flag });
            }
            // Always true, whether or not the work was queued or later succeeds.
            return true;
        }
        /// <summary>
        /// 同步属性设置 by flag
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public bool SetPropertyByFlag(string targetScope, string property, string value, int flag)
        {
            // Synchronous form; its result is the real success flag from SetPropertyByFlag_Impl.
            return SetPropertyByFlag_Impl(targetScope, property, value, flag);
        }
        /// <summary>
        /// 属性设置 by flag
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        private bool SetPropertyByFlag_Impl(string targetScope, string property, string value, int flag)
        {
            // Exceptions from scope lookup, parsing or SetValue are logged and turned into false,
            // unlike the menu setters, which let them propagate.
            try
            {
                if (!this.setTargetControls(targetScope, flag)) return false;

                // Each control in the scope is set in turn; a failure partway leaves earlier
                // controls already changed.
                foreach (Control target in this.targetControlsDic[targetScope])
                {
                    // A foreach variable can't be passed by ref, so it is copied to a local that
                    // GetPropertyInfo may replace with the control that actually holds the
                    // property; SetValue below targets that local.
                    Control targetControl = target;
                    this.propertyInfo = GetPropertyInfo(ref targetControl, property);
                    // An unknown property on any control stops the whole call with false.
                    if (this.propertyInfo == null) return false;
                    if (this.propertyInfo.PropertyType == typeof(bool))
                    {
                        // Bool text must be true or false in any casing; e.g. "yes" returns false.
                        if (value.ToUpper() == "TRUE")
                            this.propertyInfo.SetValue(targetControl, true, null);
                        else if (value.ToUpper() == "FALSE")
                            this.propertyInfo.SetValue(targetControl, false, null);
                        else
                            return false;
                    }
                    else if (this.propertyInfo.PropertyType == typeof(Color))
                    {
                        Color colorValue = StrategyMonitor.SMGui.Common.ColorHandler.GetColor(value);
                        this.propertyInfo.SetValue(targetControl, colorValue, null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(Font))
                    {
                        System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
                        this.propertyInfo.SetValue(targetControl, fontConverter.ConvertFromString(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(Size))
                    {
                        // Size text is "width,height"; e.g. "300,200" gives Size(300, 200).
                        string[] strArray = value.Split(',');
                        if (strArray.Length != 2) return false;

                        int x, y;

                        // Unparsable parts become 0 rather than causing a failure.
                        int.TryParse(strArray[0].Trim(), out x);
                        int.TryParse(strArray[1].Trim(), out y);

                        Size sizeValue = new Size(x, y);
                        this.propertyInfo.SetValue(targetControl, sizeValue, null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(Point))
                    {
                        // Point text is "x,y"; e.g. "10,40" gives Point(10, 40).
                        string[] strArray = value.Split(',');
                        if (strArray.Length != 2) return false;

                        int x, y;

                        int.TryParse(strArray[0].Trim(), out x);
                        int.TryParse(strArray[1].Trim(), out y);

                        Point pointValue = new Point(x, y);
                        this.propertyInfo.SetValue(targetControl, pointValue, null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(decimal))
                    {
                        // Culture-dependent parsing; a format error is caught below and yields
                        // false.
                        this.propertyInfo.SetValue(targetControl, Convert.ToDecimal(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(DateTime))
                    {
                        this.propertyInfo.SetValue(targetControl, Convert.ToDateTime(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(DockStyle))
                    {
                        // Needs an exact DockStyle name or number; a bad one throws
                        // ArgumentException, caught below.
                        this.propertyInfo.SetValue(targetControl, (DockStyle)Enum.Parse(typeof(DockStyle), value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(double))
                    {
                        this.propertyInfo.SetValue(targetControl, Convert.ToDouble(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(int))
                    {
                        this.propertyInfo.SetValue(targetControl, Convert.ToInt32(value), null);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(ComboBox.ObjectCollection))
                    {
                        // ComboBox.ObjectCollection properties are filled from a ";"-separated
                        // list instead of being assigned directly.
                        SetObjectCollectionValue(targetControl, this.propertyInfo, value);
                    }
                    else if (this.propertyInfo.PropertyType == typeof(Uri))
                    {
                        // new Uri needs an absolute address; relative text throws
                        // UriFormatException, which the catch turns into false.
                        this.propertyInfo.SetValue(targetControl, new Uri(value), null);
                    }
                    else
                    {
                        // Remaining types receive the raw string.
                        this.propertyInfo.SetValue(targetControl, value, null);
                    }
                }
            }
            catch (Exception e) { log.Error(e); return false; }

            // Reached only when every control in the scope was set without error.
            return true;
        }
        /// <summary>
        /// 属性设置
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetProperty(string targetScope, string property, string value)
        {
            // Shorthand that passes flag 1 and runs synchronously.
            return SetPropertyByFlag(targetScope, property, value, 1);
        }
        /// <summary>
        /// 设置集合属性值
        /// </summary>
        /// <param name="control"></param>
        /// <param name="propertyInfo"></param>
        /// <param name="value"></param>
        private void SetObjectCollectionValue(Control control, PropertyInfo propertyInfo, string value)
        {
            // StringSplitOptions.None keeps empty entries, so "a;;b" yields three items, the
            // middle one empty, and "" yields one empty item.
            string[] separator = { ";" };
            string[] items = value.Split(separator, StringSplitOptions.None);
            if (control is ComboBox)
            {
                ComboBox comboBox = (ComboBox)control;
                // A ComboBox bound to a DataSource rejects changes to Items, so the binding is
                // dropped first; the list is then replaced outright, not merged.
                comboBox.DataSource = null;
                comboBox.Items.Clear();
                // Items are added as plain strings; a "key:text" pair as written by
                // GetObjectCollectionValue stays one literal item.
                comboBox.Items.AddRange(items);
            }
            else
            {
                // For other controls the existing collection is overwritten slot by slot through
                // its Item indexer, so each index from 0 to items.Length - 1 must already exist,
                // and entries past that are left as they were.
                object objectCollection = propertyInfo.GetValue(control, new object[0]);
                PropertyInfo info = objectCollection.GetType().GetProperty("Item");
                for (int i = 0; i < items.Length; i++)
                {
                    info.SetValue(objectCollection, items[i], new object[] { i });
                }
            }
        }
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="property"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string GetPropertyByFlag(string targetScope, string property, int flag)
        {
            // Same scope resolution as the setters, but only the first control is read.
            if (!this.setTargetControls(targetScope, flag)) return string.Empty;
            if (this.targetControlsDic[targetScope].Count <= 0) return string.Empty;
            this.targetControl = this.targetControlsDic[targetScope][0];
            // Public property lookup by exact name on the control's runtime type; no match gives
            // an empty string.
            this.propertyInfo = this.targetControl.GetType().GetProperty(property);
            if (this.propertyInfo == null) return string.Empty;
            object val = this.propertyInfo.GetValue(this.targetControl, null);
            if (this.propertyInfo.PropertyType == typeof(Color))
            {
                // Color text comes from ColorHandler.WriteColor, which the Color setter reads back
                // through GetColor.
                return StrategyMonitor.SMGui.Common.ColorHandler.WriteColor((Color)val);
            }
            else if (this.propertyInfo.PropertyType == typeof(Font))
            {
                System.Drawing.FontConverter converter = new System.Drawing.FontConverter();
                // Font text in the form the Font setter parses.
                return converter.ConvertToString(val);
            }
            else if (this.propertyInfo.PropertyType == typeof(Size))
            {
                Size size = (Size)val;
                // "width,height", e.g. Size(300, 200) gives "300,200".
                return size.Width + "," + size.Height;
            }
            else if (this.propertyInfo.PropertyType == typeof(ComboBox.ObjectCollection))
            {
                // Collections come back as ";"-joined text built by GetObjectCollectionValue.
                return GetObjectCollectionValue(this.targetControl, this.propertyInfo);
            }

            // The null check comes after the typed branches, so it covers only the ToString
            // fallback.
            if (val == null) return string.Empty;
            return val.ToString();
        }
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public string GetProperty(string targetScope, string property)
        {
            // Shorthand that reads with flag 1.
            return GetPropertyByFlag(targetScope, property, 1);
        }
        /// <summary>
        /// 获取集合属性值
        /// </summary>
        /// <param name="targetControl"></param>
        /// <param name="propertyInfo"></param>
        /// <returns></returns>
        private string GetObjectCollectionValue(Control targetControl, PropertyInfo propertyInfo)
        {
            // Starts empty and grows with ";" separators; the items == string.Empty test decides
            // whether a separator is needed.
            string items = string.Empty;
            if (targetControl is ComboBox)
            {
                ComboBox comboBox = (ComboBox)targetControl;
                foreach (object item in comboBox.Items)
                {
                    // Items from a bound DataTable arrive as DataRowView rows.
                    if (item is DataRowView)
                    {
                        DataRowView drv = (DataRowView)item;
                        // Only two-column rows are written; rows with any other column count are
                        // skipped without notice.
                        if (drv.Row.ItemArray.Length == 2)
                        {
                            // When the two columns differ the pair is written as "first:second",
                            // otherwise the value appears once; e.g. rows ("1","Buy") and
                            // ("2","2") give "1:Buy;2".
                            if (drv[0].ToString() != drv[1].ToString())
                            {
                                if (items == string.Empty)
                                {
                                    items = drv[0].ToString() + ":" + drv[1].ToString();
                                }
                                else
                                {
                                    items = items + ";" + drv[0].ToString() + ":" + drv[1].ToString();
                                }
                            }
                            else
                            {
                                if (items == string.Empty)
                                {
                                    items = drv[0].ToString();
                                }
                                else
                                {
                                    items = items + ";" + drv[0].ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Unbound items use their ToString, e.g. items "A" and "B" give "A;B".
                        if (items == string.Empty)
                        {
                            items = item.ToString();
                        }
                        else
                        {
                            items = items + ";" + item.ToString();
                        }
                    }
                }
            }
            else
            {
                object objectCollection = propertyInfo.GetValue(targetControl, new object[0]);
                PropertyInfo info = objectCollection.GetType().GetProperty("Item");
                for (int i = 0; i < items.Length; i++)
                {
                    if (items == string.Empty)
                    {
                        items = items[i].ToString();
                    }
                    else
                    {
                        items = items + ";" + items[i].ToString();
                    }
                }
            }
            // An empty ComboBox yields an empty string.
            return items;
        }
        /// <summary>
        /// 显示指定的tabPage
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="name"></param>
        public void ShowTabPageByName(string targetScope, string name)
        {
            // Resolves the scope with flag 1; the ContainsKey check then guards the dictionary
            // read.
            if (!this.setTargetControls(targetScope, 1)) return;
            if (this.targetControlsDic.ContainsKey(targetScope))
            {
                foreach (Control target in this.targetControlsDic[targetScope])
                {
                    // Controls that aren't DTSTabControl are skipped, so a mixed scope changes
                    // only its tab controls.
                    if (target != null && target is StrategyMonitor.SMGui.CustomerControls.DTSTabControl)
                    {
                        (target as StrategyMonitor.SMGui.CustomerControls.DTSTabControl).ShowTabPages(name);
                    }
                }
            }
        }
        /// <summary>
        /// 通过下标索引指定要显示的tabpage
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="index"></param>
        public void ShowTabPageByIndexAsync(string targetScope, int index)
        {
            // Does nothing unless the main form already has a window handle.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.IsHandleCreated)
            {
                // The delegate is built once and cached in a field.
                if (this.m_ShowTabPageByIndexDelegate == null)
                {
                    this.m_ShowTabPageByIndexDelegate = new ShowTabPageByIndexDelegate(ShowTabPageByIndex_Impl);
                }
                // Queues ShowTabPageByIndex_Impl on the main form's thread and returns at once.
                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.BeginInvoke(
                    this.m_ShowTabPageByIndexDelegate, new object[] { targetScope, index });
            }
        }
        /// <summary>
        /// 通过下标索引指定要显示的tabpage
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="index"></param>
        public void ShowTabPageByIndex(string targetScope, int index)
        {
            // Runs on the caller's thread.
            ShowTabPageByIndex_Impl(targetScope, index);
        }
        private void ShowTabPageByIndex_Impl(string targetScope, int index)
        {
            // Resolves with flag 1, like the other tab page methods.
            if (!this.setTargetControls(targetScope, 1)) return;
            if (this.targetControlsDic.ContainsKey(targetScope))
            {
                foreach (Control target in this.targetControlsDic[targetScope])
                {
                    // Only DTSTabControl members of the scope are asked to show the page at the
                    // index.
                    if (target != null && target is StrategyMonitor.SMGui.CustomerControls.DTSTabControl)
                    {
                        (target as StrategyMonitor.SMGui.CustomerControls.DTSTabControl).ShowTabPages(index);
                    }
                }
            }
        }
        /// <summary>
        /// 通过下标索引设置tabpage标题
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="index"></param>
        /// <param name="title"></param>
        public void SetTabPageTitleByIndexAsync(string targetScope, int index, string title)
        {
            // Skipped entirely when the main form has no window handle.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.IsHandleCreated)
            {
                if (this.m_SetTabPageTitleByIndexDelegate == null)
                {
                    // Built once and reused for later calls.
                    this.m_SetTabPageTitleByIndexDelegate = new SetTabPageTitleByIndexDelegate(SetTabPageTitleByIndex_Impl);
                }
                // Queues SetTabPageTitleByIndex_Impl on the main form's thread without waiting.
                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance.BeginInvoke(
                    this.m_SetTabPageTitleByIndexDelegate, new object[] { targetScope, index, title });
            }
        }
        /// <summary>
        /// 通过下标索引设置tabpage标题
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="index"></param>
        /// <param name="title"></param>
        public void SetTabPageTitleByIndex(string targetScope, int index, string title)
        {
            // Synchronous form, run on the caller's thread.
            SetTabPageTitleByIndex_Impl(targetScope, index, title);
        }
        private void SetTabPageTitleByIndex_Impl(string targetScope, int index, string title)
        {
            // Resolves the scope with flag 1.
            if (!this.setTargetControls(targetScope, 1)) return;
            if (this.targetControlsDic.ContainsKey(targetScope))
            {
                foreach (Control target in this.targetControlsDic[targetScope])
                {
                    // Each DTSTabControl in the scope gets the new title for that index; other
                    // controls are ignored.
                    if (target != null && target is StrategyMonitor.SMGui.CustomerControls.DTSTabControl)
                    {
                        (target as StrategyMonitor.SMGui.CustomerControls.DTSTabControl).SetTitle(index, title);
                    }
                }
            }
        }
        /// <summary>
        /// 增加“K线图”数据
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="candleName"></param>
        /// <param name="open"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="close"></param>
        /// <param name="upColor"></param>
        /// <param name="downColor"></param>
        public void AddCandle(string targetScope, string candleName, string open, string high, string low, string close,
            string upColor, string downColor)
        {
            //“group1.groupid_1.5” or “group2.TabPage1.5”
            string groupName = null;
            // tabPageName and subPanleName take the same part of the scope below.
            string tabPageName = null;
            string subPanleName = null;

            int panelId = -1;

            // The scope packs three dot-separated parts, e.g. "group1.groupid_1.5" gives group
            // "group1", "groupid_1" as both tab page and sub-panel name, and panel index 5; fewer
            // than three parts throw IndexOutOfRangeException and a non-numeric third part throws
            // FormatException.
            string[] temp = targetScope.Split('.');
            groupName = temp[0];
            tabPageName = temp[1];
            subPanleName = temp[1];
            panelId = Convert.ToInt32(temp[2]);

            // The resolved chart is cached under the full scope string, so only the first call for
            // a scope searches the panels; this path does not go through setTargetControls.
            if (!this.targetControlsDic.ContainsKey(targetScope))
            {
                //如果找到subPanel就进入
                if (groupName != null)
                {
                    // Looks up the sub-panel with flag 1; if it isn't found nothing is cached and
                    // the call ends.
                    this.subPanel = getSubPanel(groupName, tabPageName, 1);
                    if (this.subPanel == null)
                        return;
                }
                // Finds the control by the same name as the tab page inside the sub-panel.
                this.targetControl = getTargetControl(this.subPanel, subPanleName);
                if (this.targetControl == null)
                    return;
                List<Control> list = new List<Control>();
                list.Add(this.targetControl);
                // Stores a one-element list so later calls with this scope reuse it.
                this.targetControlsDic.Add(targetScope, list);
            }

            // Only chart controls in the cached list receive the candle.
            foreach (Control chartGraphObj in this.targetControlsDic[targetScope])
            {
                if (chartGraphObj is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj cgObj = chartGraphObj as StockMonitor.Controls.ChartGraphObj;
                    // panelId indexes DicStock, and that entry's PanelID names the panel the
                    // candle is added to.
                    cgObj.AddCandle(candleName, open, high, low, close, cgObj.DicStock[panelId].PanelID, true);
                    Color upColor2 = StrategyMonitor.SMGui.Common.ColorHandler.GetColor(upColor);
                    Color downColor2 = StrategyMonitor.SMGui.Common.ColorHandler.GetColor(downColor);
                    // Both color pairs are given alpha 100 out of 255, so the up and down colors
                    // are drawn partly transparent.
                    cgObj.SetCandle(candleName, Color.FromArgb(100, upColor2), Color.FromArgb(100, downColor2), Color.FromArgb(100, upColor2), Color.FromArgb(100, downColor2), 0.01, 2, DonetStock.CandleType.Standard, true);
                }
            }
        }
        /// <summary>
        /// Resolves the scope exactly as AddCandle does, then hands the panel index and the
        /// condition text to each chart's AddContrastCandle.
        /// </summary>
        public void AddContrastCandle(string targetScope, string condition)
        {
            //“group1.groupid_1.5” or “group2.TabPage1.5”
            string groupName = null;
            string tabPageName = null;
            string subPanleName = null;

            int panelId = -1;

            string[] temp = targetScope.Split('.');
            groupName = temp[0];
            tabPageName = temp[1];
            subPanleName = temp[1];
            // Third part of the scope, e.g. 5 in "group2.TabPage1.5", picks the panel.
            panelId = Convert.ToInt32(temp[2]);

            // Reuses a cached control list when this scope was resolved before.
            if (!this.targetControlsDic.ContainsKey(targetScope))
            {
                //如果找到subPanel就进入
                if (groupName != null)
                {
                    // Sub-panel lookup with flag 1; not found ends the call without caching.
                    this.subPanel = getSubPanel(groupName, tabPageName, 1);
                    if (this.subPanel == null)
                        return;
                }
                this.targetControl = getTargetControl(this.subPanel, subPanleName);
                if (this.targetControl == null)
                    return;
                List<Control> list = new List<Control>();
                list.Add(this.targetControl);
                // Caches the found control for later calls with this scope.
                this.targetControlsDic.Add(targetScope, list);
            }

            foreach (Control chartGraphObj in this.targetControlsDic[targetScope])
            {
                if (chartGraphObj is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj cgObj = chartGraphObj as StockMonitor.Controls.ChartGraphObj;
                    // Unlike AddCandle, the raw panelId goes to the chart rather than a PanelID
                    // taken from DicStock.
                    cgObj.AddContrastCandle(panelId, condition);
                }
            }
        }
        /// <summary>
        /// 刷新“曲线图”
        /// </summary>
        /// <param name="receiverScope"></param>
        /// <param name="lt"></param>
        public void RefreshGraph(string receiverScope, object lt)
        {
            // lt is expected to be a LuaTable; as gives null for anything else.
            LuaInterface.LuaTable table = lt as LuaInterface.LuaTable;

            Dictionary<int, string> res = new Dictionary<int, string>();
            // The foreach casts each key to string, so a non-string key throws
            // InvalidCastException.
            foreach (string col in table.Keys)
            {
                // Keys must be integer text; e.g. "3" maps to 3, and "3" and "03" both land on 3,
                // the later one winning.
                res[Convert.ToInt32(col)] = table[col].ToString();
            }
            // The dictionary goes to the dialog workspace's form rather than to a control from
            // targetControlsDic, and the scope string is passed on unchanged.
            LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid).FormInstance.cdgv_RefreshGraph(receiverScope, res);
        }
        /// <summary>
        /// 刷新“表单列表”
        /// </summary>
        /// <param name="receiverScope"></param>
        /// <param name="lt"></param>
        public void RefreshTable(string receiverScope, object lt)
        {
            LuaInterface.LuaTable table = lt as LuaInterface.LuaTable;

            // Keys are kept as strings here, unlike RefreshGraph.
            Dictionary<string, string> res = new Dictionary<string, string>();
            foreach (string col in table.Keys)
            {
                // Each value is stored as its ToString text; a repeated key overwrites the earlier
                // value.
                res[col] = table[col].ToString();
            }

            // Handed to the dialog workspace form with the scope unchanged.
            LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid).FormInstance.cdgv_RefreshTable(receiverScope, res);
        }
        /// <summary>
        /// 刷新边框图
        /// </summary>
        /// <param name="receiverScope"></param>
        /// <param name="lt"></param>
        public void RefreshChart(string receiverScope, object lt)
        {
            LuaInterface.LuaTable table = lt as LuaInterface.LuaTable;

            // Same string-keyed copy as RefreshTable.
            Dictionary<string, string> res = new Dictionary<string, string>();
            foreach (string col in table.Keys)
            {
                res[col] = table[col].ToString();
            }

            // The chart update is delegated to the dialog workspace form.
            LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid).FormInstance.cdgv_RefreshChart(receiverScope, res);
        }

        /// <summary>
        /// 删除TABLE中被选中的行
        /// </summary>
        /// <param name="targetScope"></param>
        public void RemoveSelectedRows(string targetScope)
        {
            // Acts only on the first control of the scope, and only when it is a
            // CustomerDataGridView; otherwise returns without doing anything.
            if (!this.setTargetControls(targetScope, 1)) return;
            if (!(this.targetControlsDic[targetScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView)) return;
            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView cdgv = this.targetControlsDic[targetScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;
            cdgv.RemoveSelectedRows();
        }
        /// <summary>
        /// 插入一行到TABLE
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="lt"></param>
        public void InsertRowToTable(string targetScope, object lt)
        {
            // Same first-control rule as RemoveSelectedRows.
            if (!this.setTargetControls(targetScope, 1)) return;
            if (!(this.targetControlsDic[targetScope][0] is StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView)) return;
            StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView cdgv = this.targetControlsDic[targetScope][0] as StrategyMonitor.SMGui.CustomerControls.CustomerDataGridView;
            // The insert reads the Lua table before DisposeLuaTable releases it, so the two calls
            // must stay in this order; the early returns above skip the disposal.
            cdgv.InsertRowFromLuaTable(lt as LuaInterface.LuaTable);
            DisposeLuaTable(lt as LuaInterface.LuaTable);
        }
    }
}
