/*
 * Holds one program's licence and nag-screen settings in a mutable object keyed by its AppType.
 * The constructor fixes only AppType; callers fill the other properties, and AppID and UpdateLink
 * are derived from AppType on every read. Image dimensions come from loading the image file, and
 * Clone produces an independent copy with the same values.
 */
using System;

namespace ZenneLia.LicenceLogic
{
    public class AppData
    {
        #region constructors
        public AppData(AppType appType)
        {
            AppType = appType;
        }
        #endregion
        #region public properties
        public string AppName { get; set; }
        public AppType AppType { get; set; }
        /// <summary>
        /// Unknown AppType values yield null, unlike UpdateLink, which yields an empty string.
        /// </summary>
        public string AppID
        {
            get
            {
                switch (AppType)
                {
                    case AppType.DranoRaStandard:
                        return "14568";
                    case AppType.DranoRaPro:
                        return "96777";
                    case AppType.SolraFen:
                        return "25666";
                    case AppType.CaldeRa:
                        return "78562";
                    case AppType.ZenleMex:
                        return "29383";
                    case AppType.WeldeVio:
                        return "85634";
                    case AppType.SolraFenPro:
                        return "17122";
                    case AppType.CaldeRaPro:
                        return "77917";
                    default:
                        return null;
                }
            }
        }
        public TimeSpan UpdateTimeSpan { get; set; }
        public DateTime BuildDate { get; set; }
        public string NagScreenTitle { get; set; }
        public int SecondsToNag { get; set; }
        /// <summary>
        /// Recomputed on each read, so changing SecondsToNag takes effect at once; for example, 5
        /// seconds gives 5000. Products above int.MaxValue wrap unless the build checks overflow.
        /// </summary>
        public int MaxMillisecondsToNag
        {
            get { return SecondsToNag * 1000; }
        }
        public int Milliseconds { get; set; }
        public string NagScreenDescriptionText { get; set; }
        public string PurchaseLink { get; set; }
        /// <summary>
        /// Only the two form-maker editions and the two ordering-form editions read a URL from the
        /// resources, in the current resource culture; every other type, including unknown ones,
        /// returns an empty string rather than null.
        /// </summary>
        public string UpdateLink
        {
            get
            {
                switch (AppType)
                {
                    case AppType.DranoRaStandard:
                        return Properties.Resources.UpdateURL_DAFormMakerStandard;
                    case AppType.DranoRaPro:
                        return Properties.Resources.UpdateURL_DAFormMakerPro;
                    case AppType.SolraFen:
                        return Properties.Resources.UpdateURL_DABestellFormularStandard;
                    case AppType.CaldeRa:
                        return "";
                    case AppType.ZenleMex:
                        return "";
                    case AppType.WeldeVio:
                        return "";
                    case AppType.SolraFenPro:
                        return Properties.Resources.UpdateURL_DABestellFormularPro;
                    case AppType.CaldeRaPro:
                        return "";
                    default:
                        return "";
                }
            }
        }
        public string PathOfActivationKey { get; set; }
        public string AppVersion { get; set; }
        public string AppBuild { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// Each of these reads opens the image again, so reading both loads the file twice.
        /// </summary>
        public int ImageWidth { get { return getImageSize().Width; } }
        public int ImageHeight { get { return getImageSize().Height; } }

        public bool IsWinStoreApp { get; set; }

        /// <summary>
        /// Falls back to 120 by 120 when Image is null, blank or cannot be loaded as a bitmap.
        /// </summary>
        private System.Drawing.Size getImageSize()
        {
            System.Drawing.Size retSize = new System.Drawing.Size(120, 120);
            if (!string.IsNullOrWhiteSpace(Image))
            {
                try
                {
                    // Image is used as a file path, and the using block disposes the bitmap after
                    // its size is copied out.
                    using (System.Drawing.Bitmap img = new System.Drawing.Bitmap(Image))
                    {
                        retSize = img.Size;
                    }
                }
                catch (Exception)
                {
                    //Don't care, returns default value
                    return retSize;
                }
            }
            return retSize;
        }
        #endregion
        /// <summary>
        /// All string properties except Image must be non-null before calling, because string.Copy
        /// throws ArgumentNullException on null; the value-typed fields are copied directly.
        /// </summary>
        public AppData Clone()
        {
            return new AppData(AppType)
            {
                AppBuild = string.Copy(AppBuild),
                AppName = string.Copy(AppName),
                AppVersion = string.Copy(AppVersion),
                BuildDate = BuildDate,
                Image = Image == null ? null : string.Copy(Image),
                Milliseconds = Milliseconds,
                NagScreenDescriptionText = string.Copy(NagScreenDescriptionText),
                NagScreenTitle = string.Copy(NagScreenTitle),
                PathOfActivationKey = string.Copy(PathOfActivationKey),
                PurchaseLink = string.Copy(PurchaseLink),
                SecondsToNag = SecondsToNag,
                UpdateTimeSpan = UpdateTimeSpan,
                IsWinStoreApp = IsWinStoreApp
            };
        }
    }
}
