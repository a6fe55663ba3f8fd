/*
 * File upload field with the allowed file extensions and the default lists per file kind.
 */
using System.Collections.Generic;

namespace FormMakerLogic.Model
{
    public class FileUploadData : AFormFieldData
    {
        public string Groesse { get; set; } = "";
        public bool Multiple { get; set; }
        public string ErrorMessageFileExtentions { get; set; } = "";
        public bool AllowAudioFiles { get; set; }
        public bool AllowImageFiles { get; set; }
        public bool AllowVideoFiles { get; set; }
        /// <summary>
        /// Starts empty, while the three lists below start with default extensions, each written
        /// with its leading dot, such as ".png".
        /// </summary>
        public List<string> UploadFileExtensions { get; private set; } = new List<string>();
        /// <summary>
        /// The list setters are private, so callers change the entries in place and only Clone
        /// replaces a list.
        /// </summary>
        public List<string> ImageFileExtentions { get; private set; } = new List<string> { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
        public List<string> VideoFileExtentions { get; private set; } = new List<string> { ".mp4", ".avi", ".mov", ".wmv", ".webm" };
        public List<string> AudioFileExtentions { get; private set; } = new List<string> { ".mp3", ".wav", ".ogg", ".m4a" };

        /// <summary>
        /// Each of the four lists is replaced by a new list holding the same strings. After this
        /// returns, adding or removing an extension on the copy leaves the original's lists
        /// unchanged.
        /// </summary>
        public override object Clone()
        {
            FileUploadData c = (FileUploadData)base.Clone();
            c.UploadFileExtensions = new List<string>(UploadFileExtensions);
            c.ImageFileExtentions = new List<string>(ImageFileExtentions);
            c.VideoFileExtentions = new List<string>(VideoFileExtentions);
            c.AudioFileExtentions = new List<string>(AudioFileExtentions);
            return c;
        }
    }
}
