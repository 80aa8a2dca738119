namespace BelleTix.Properties
{
    // 程序图片资源 (Properties/Resources.resx)
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("BelleTix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap LOGO
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LOGO", resourceCulture); }
        }

        internal static System.Drawing.Bitmap close16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap open16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("open16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 保存工程
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("保存工程", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 保证金委托书
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("保证金委托书", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 关闭工程
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("关闭工程", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 工具助手
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("工具助手", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 工程设计图纸
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("工程设计图纸", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 工程量清单
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("工程量清单", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 帮助
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("帮助", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 帮助文档
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("帮助文档", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 恢复工程
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("恢复工程", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 打开工程
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("打开工程", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 投标承诺书
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("投标承诺书", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 招标控制价
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("招标控制价", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 招标文件上传
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("招标文件上传", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 招标文件检查
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("招标文件检查", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 招标文件签章
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("招标文件签章", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 招标文件编制
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("招标文件编制", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 招标费率设置
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("招标费率设置", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 新建工程
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("新建工程", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 最近打开工程
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("最近打开工程", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 检测CA锁
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("检测CA锁", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 生成招标文件
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("生成招标文件", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 答疑说明文件
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("答疑说明文件", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 视图
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("视图", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 评标办法
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("评标办法", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 资格审查
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("资格审查", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 错误列表
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("错误列表", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 项目概况
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("项目概况", resourceCulture); }
        }
    }
}
