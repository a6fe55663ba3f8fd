/*
 * What an updater asks the licence before it offers an update: whether the free-update span of the
 * licence covers the release date of the update, and where to buy one if it does not.
 */
using System;

namespace UpdaterLogic
{
    public interface IUpdateLicenseCheck
    {
        /// <summary>
        /// true, wenn die Lizenz über das Erscheinungsdatum des Updates hinausreicht
        /// </summary>
        bool CheckLicenseReleaseDate(DateTime date);

        /// <summary>
        /// Adresse, unter der ein Update gekauft werden kann
        /// </summary>
        string ShopUrl();
    }
}
