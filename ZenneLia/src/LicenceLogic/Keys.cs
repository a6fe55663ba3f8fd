/*
 * The public key (PEM) of each product, which checks the signature of an activation.
 * The real keys are not part of this repository: every product gets a placeholder,
 * so every signature check fails until the real keys are put in.
 */
namespace ZenneLia.LicenceLogic
{
    public static class Keys
    {
        public static string GetKey(AppType appType)
        {
            switch (appType)
            {
                case AppType.DranoRaStandard:
                    return "PLACEHOLDER_PUBLIC_KEY_DRANORA_STANDARD";
                case AppType.DranoRaPro:
                    return "PLACEHOLDER_PUBLIC_KEY_DRANORA_PRO";
                case AppType.SolraFen:
                    return "PLACEHOLDER_PUBLIC_KEY_SOLRAFEN";
                case AppType.CaldeRa:
                    return "PLACEHOLDER_PUBLIC_KEY_CALDERA";
                case AppType.ZenleMex:
                    return "PLACEHOLDER_PUBLIC_KEY_ZENLEMEX";
                case AppType.WeldeVio:
                    return "PLACEHOLDER_PUBLIC_KEY_WELDEVIO";
                case AppType.SolraFenPro:
                    return "PLACEHOLDER_PUBLIC_KEY_SOLRAFEN_PRO";
                case AppType.CaldeRaPro:
                    return "PLACEHOLDER_PUBLIC_KEY_CALDERA_PRO";
                default:
                    return "";
            }
        }
    }
}
