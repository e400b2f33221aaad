/*
 * Supplies one shared instance that loads images and icons by key from a resource assembly beside
 * the executable and applies them to WinForms controls and forms. Every public getter and setter
 * goes through GetResourceImage. It first checks a key-to-object cache under resourceLock. On a
 * miss it loads the assembly from disk once, builds a System.Resources.ResourceManager over it,
 * fetches the object and caches it. Callers then keep the result only if it has the type they
 * need, Image or Icon. Missing keys and failures give null, so the setters leave their target
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using log4net;

namespace LuaFrameWork
{
    /// <summary>
    /// 系统图片相关的资源管理器
    /// * 增加类的多线程单实例处理
    /// </summary>
    public class ResourceManager
    {
        /// <summary>
        /// 单件实例
        /// </summary>
        private static ResourceManager instance = null;
        /// <summary>
        /// 资源文件程序集
        /// </summary>
        private String resourceAssemblyName = "DTSResDLL.dll";
        /// <summary>
        /// 资源文件路径
        /// </summary>
        private String resourceAssemblyPath;
        /// <summary>
        /// 资源管理器
        /// </summary>
        private System.Resources.ResourceManager resourceManager;
        /// <summary>
        /// 资源文件程序集
        /// </summary>
        private System.Reflection.Assembly resourceAssembly;
        /// <summary>
        /// 资源内容列表
        /// </summary>
        private Dictionary<string, object> resourceList = new Dictionary<string, object>();
        /// <summary>
        /// 资源管理器锁
        /// </summary>
        private object resourceLock = new object();
        /// <summary>
        /// 资源管理器单实例锁
        /// </summary>
        private static readonly object InstanceLock = new object();
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        public static ResourceManager Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check makes
                // sure that two threads which both saw null create only one instance.
                if (instance == null)
                {
                    lock (InstanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new ResourceManager();
                        }
                    }
                }
                return instance;
            }
        }

        private ResourceManager()
        {
            // The path is fixed at construction from the startup directory, so the resource
            // assembly must sit next to the executable. The file is not touched until the first
            // cache miss.
            resourceAssemblyPath = Path.Combine(Application.StartupPath, resourceAssemblyName);
        }

        /// <summary>
        /// 获取图标
        /// </summary>
        /// <param name="imageKeyName">图标Key</param>
        /// <returns></returns>
        public Image GetImage(string imageKeyName)
        {
            object imageObject = GetResourceImage(imageKeyName);
            // The type test also rejects null, so an Icon stored under this key yields null here
            // rather than an Image.
            if (imageObject != null && imageObject is Image)
            {
                return imageObject as Image;
            }
            return null;
        }

        /// <summary>
        /// 设置控件背景图片
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="imageKeyName">图片key</param>
        public void SetControlBackgroundImage(Control control, string imageKeyName)
        {
            object imageObject = GetResourceImage(imageKeyName);
            if (imageObject != null && imageObject is Image)
            {
                control.BackgroundImage = imageObject as Image;
            }
        }

        /// <summary>
        /// 获取图标
        /// </summary>
        /// <param name="imageKeyName">图标Key</param>
        /// <returns></returns>
        public Icon GetIcon(string imageKeyName)
        {
            object imgO = GetResourceImage(imageKeyName);
            // An Image stored under the key fails the Icon test and gives null, just as an Icon
            // does in GetImage.
            if (imgO != null && imgO is Icon)
            {
                return imgO as Icon;
            }
            return null;
        }
        /// <summary>
        /// 设置Form的默认图标
        /// </summary>
        public void SetFormIcon(Form form)
        {
            // Uses the fixed key "FormIcon" for every form that has no explicit key.
            SetFormIcon(form, "FormIcon");
        }

        /// <summary>
        /// 设置Form的图标
        /// </summary>
        /// <param name="imageKeyName">图标Key</param>
        /// <returns></returns>
        public void SetFormIcon(Form form, string imageKeyName)
        {
            // Forms with ShowIcon false return before any lookup, so they cause no resource load.
            if (!form.ShowIcon)//无图标时不进行设置
                return;
            object imgO = GetResourceImage(imageKeyName);
            if (imgO != null && imgO is Icon)
            {
                form.Icon = (Icon)imgO;
            }
        }

        /// <summary>
        /// 获取资源图片
        /// </summary>
        /// <param name="imageKeyName">图标Key</param>
        /// <returns></returns>
        private object GetResourceImage(string imageKeyName)
        {
            try
            {
                //资源列表中没有时，引用资源文件加载资源
                lock (resourceLock)
                {
                    // A cache hit returns even a null that was cached earlier for a missing key,
                    // so each absent key reaches the resource assembly only once.
                    if (resourceList.ContainsKey(imageKeyName))
                    {
                        return resourceList[imageKeyName];
                    }
                }
                // The assembly is loaded lazily on the first miss. If the file is absent, null is
                // returned without caching, so every later miss checks the disk again.
                if (resourceAssembly == null)
                {
                    if (!File.Exists(resourceAssemblyPath))
                    {
                        return null;
                    }
                    resourceAssembly = Assembly.LoadFile(resourceAssemblyPath);
                }
                if (resourceManager == null)
                {
                    // The base name is the file name without its extension plus ".Properties". For
                    // example, a file named Res.dll gives the base name Res.Properties.
                    resourceManager = new System.Resources.ResourceManager(Path.GetFileNameWithoutExtension(resourceAssemblyName) + ".Properties", resourceAssembly);
                }
                // The lookup runs outside the lock, so resourceLock is held only for dictionary
                // access.
                object imageObject = resourceManager.GetObject(imageKeyName);

                lock (resourceLock)
                {
                    // The key is checked again because another thread may have stored it between
                    // the two locked sections, and Dictionary.Add throws on a duplicate key.
                    if (!resourceList.ContainsKey(imageKeyName))
                    {
                        resourceList.Add(imageKeyName, imageObject);
                    }
                }
                return imageObject;
            }
            catch (Exception ex)
            {
                // Any exception, such as a load failure or a bad resource, is logged with the
                // assembly path and gives null. Nothing is cached, so the next call tries again.
                log.ErrorFormat("加载资源文件程序集{0}失败，具体信息如下：{1}", resourceAssemblyPath, ex.Message);
                return null;
            }
        }

        
    }
}
