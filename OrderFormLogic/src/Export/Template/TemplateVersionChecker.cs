/*
 * Treats the current template, custom or built-in as TemplateLoader returns it, as old when it
 * lacks the <!--TEMPLATE:5--> marker.
 */
using System;
using System.Linq;
using System.IO.Compression;
using FormMakerLogic.Export;

namespace OrderFormLogic.Export.Template
{
    public class TemplateVersionChecker
    {
        public static bool IsOldTemplate()
        {
            if (!TemplateLoader.GetTemplate().Contains(OfConsts.TemplateVersion))
                return true;


            return false;
        }
    }
}
