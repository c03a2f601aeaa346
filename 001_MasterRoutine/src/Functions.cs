using System;
using System.IO;
using System.Linq;

namespace MasterRoutine
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public static class Functions
    {
        private static readonly string[] PictureExtensions = { ".bmp", ".jpg", ".jpeg", ".png", ".gif", ".tif", ".tiff" };

        /// <summary>
        /// 清理历史照片
        /// Deletes the pictures in the folder last written more than days ago. A missing folder
        /// holds nothing to clear.
        /// </summary>
        public static void ClearPictureFiles(string path, int days)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            DateTime limit = DateTime.Now.AddDays(-days);
            foreach (FileInfo file in new DirectoryInfo(path).GetFiles())
            {
                if (PictureExtensions.Contains(file.Extension.ToLower()) && file.LastWriteTime < limit)
                {
                    file.Delete();
                }
            }
        }
    }
}
