/*
 * Supplies toolbar images and text templates embedded in the assembly. Every icon property returns
 * a new blank 16×16 bitmap, so all toolbar buttons get the same empty image and each read
 * allocates another bitmap. Each template property reads the manifest resource named
 * "Model.Resources." plus the file name, and returns its whole text on every access, with no
 * caching.
 */
using System.Drawing;
using System.IO;

namespace Model
{
    /// <summary>
    /// 资源：工具栏图标（空白占位）与 Resources 下嵌入的模板
    /// </summary>
    internal static class MyRes
    {
        private static Image Blank
        {
            get { return new Bitmap(16, 16); }
        }

        private static string Text(string name)
        {
            // If no resource has that name, GetManifestResourceStream returns null and the
            // StreamReader constructor throws ArgumentNullException.
            using (StreamReader reader = new StreamReader(typeof(MyRes).Assembly.GetManifestResourceStream("Model.Resources." + name)))
            {
                return reader.ReadToEnd();
            }
        }

        public static Image 刷新 { get { return Blank; } }
        public static Image 添加 { get { return Blank; } }
        public static Image 编辑 { get { return Blank; } }
        public static Image 弃审 { get { return Blank; } }
        public static Image 打印 { get { return Blank; } }
        public static Image 保存 { get { return Blank; } }
        public static Image 退出 { get { return Blank; } }
        public static Image 审核 { get { return Blank; } }
        public static Image 删除 { get { return Blank; } }
        public static Image 新建 { get { return Blank; } }
        public static Image 查看 { get { return Blank; } }
        public static Image 目录 { get { return Blank; } }

        public static string CGRK { get { return Text("CGRK.xml"); } }
        public static string BarCode_Goods { get { return Text("BarCode_Goods.txt"); } }
        public static string BarCode_Package { get { return Text("BarCode_Package.txt"); } }
    }
}
