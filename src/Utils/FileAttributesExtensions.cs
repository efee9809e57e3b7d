using System.IO;

namespace DatasetReadWrite.Utils
{
    public static class FileAttributesExtensions
    {
        /// <summary>
        /// True when every flag of attribute is set in attributes.
        /// </summary>
        public static bool IsAttributeSet(this FileAttributes attributes, FileAttributes attribute)
        {
            return (attributes & attribute) == attribute;
        }
    }
}
