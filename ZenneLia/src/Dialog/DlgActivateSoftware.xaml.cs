/*
 * Runs the licence activation dialog, where the user enters a registration name and a five-part
 * product key, either typed or pasted whole or per segment. Per-segment pattern checks steer focus
 * and background colour while the key is entered. The activate button checks the input and the
 * network, then starts DoActivation without awaiting it. DoActivation may ask for proxy settings,
 * sends name and key through LicenceChecker, decrypts and date-checks the reply, and saves it to a
 * file. ErrorMessage and ActivationSucceded share the status label, image and result box, and
 * success is reported through LicensingSucceeded.
 */
using ZenneLia.LicenceLogic;
using ZenneLia.Properties;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ZenneLia.Dialog
{
    /// <summary>
    /// Interaktionslogik für DlgActivateSoftware.xaml
    /// </summary>
    public partial class DlgActivateSoftware : Window
    {
        /// <summary>
        /// Status images for imgStatus: bmpThumbUp after success, bmpSadSmiley after any error;
        /// both are loaded once in the constructor.
        /// </summary>
        private BitmapImage bmpThumbUp;
        private BitmapImage bmpSadSmiley;
        /// <summary>
        /// Background of textProductKey1 as laid out by InitializeComponent, used to restore any
        /// segment box after it was marked orange-red.
        /// </summary>
        private Brush defaultBackgroundBrush;
        /// <summary>
        /// Set true when the server marker or the build-date check reports the key as out of date;
        /// nothing in this class clears it, so from then on the activate button opens
        /// appData.UpdateLink instead of activating.
        /// </summary>
        private bool isProductKeyOutOfDate;
        /// <summary>
        /// Shared settings object: CorrectProductID may change its AppType, and DoActivation reads
        /// UpdateLink, BuildDate and PathOfActivationKey from it.
        /// </summary>
        private AppData appData;

        /// <summary>
        /// ActivationSucceded raises it with e set to boxed true; DlgNagScreen forwards the same
        /// argument.
        /// </summary>
        public delegate void LicensingEventHandler(object sender, object e);

        public event LicensingEventHandler LicensingSucceeded;

        /// <summary>
        /// Gives out and replaces the same object the dialog works on; a replacement only affects
        /// calls made afterwards.
        /// </summary>
        public AppData AppData
        {
            get { return appData; }
            set { appData = value; }
        }

        public DlgActivateSoftware(AppData appData)
        {
            InitializeComponent();
            this.appData = appData;
            // The name box gets focus first because BtnActivate_Click checks the name before the
            // key.
            textRegName.Focus();

            // Neue Tastenbelegung für STRG + V und WIN + V
            CommandBinding commandBindingPaste = new CommandBinding(ApplicationCommands.Paste, PasteProductKeyExecuted)
            {
            };
            // One binding instance serves all five boxes; its handler tells them apart by the
            // sender argument.
            textProductKey1.CommandBindings.Add(commandBindingPaste);
            textProductKey2.CommandBindings.Add(commandBindingPaste);
            textProductKey3.CommandBindings.Add(commandBindingPaste);
            textProductKey4.CommandBindings.Add(commandBindingPaste);
            textProductKey5.CommandBindings.Add(commandBindingPaste);

            // Thumb on VariablenInit
            bmpThumbUp = new BitmapImage();
            bmpThumbUp.BeginInit();
            // The path is resolved against the process's current working directory; BeginInit and
            // EndInit bracket the UriSource assignment so the image is created from it at EndInit.
            bmpThumbUp.UriSource = new Uri(Environment.CurrentDirectory + "\\Images\\thumb-up.png", UriKind.Absolute);
            bmpThumbUp.EndInit();

            // Smiley on VariablenInit
            bmpSadSmiley = new BitmapImage();
            bmpSadSmiley.BeginInit();
            bmpSadSmiley.UriSource = new Uri(Environment.CurrentDirectory + "\\Images\\sad-smiley.png", UriKind.Absolute);
            bmpSadSmiley.EndInit();

            //textbox backcolor
            defaultBackgroundBrush = this.textProductKey1.Background;
        }

        // Neue Tastenbelegung für STRG + V und WIN + V
        private void PasteProductKeyExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Herausfinden was in der CLIPBOARD hängt
            string activationText;
            // Clipboard access can throw, for example when the clipboard cannot be opened; the
            // paste is then dropped without a message.
            try
            {
                activationText = Clipboard.GetText().Trim();
            }
            catch
            {
                return;
            }
            if (activationText == null) return;

            // Patternversuche
            bool mustProductKey = IsPatternOfProductKey(activationText);
            // The two checks exclude each other, since one needs exactly 29 characters and the
            // other exactly 5; text of any other length matches neither, and nothing is written.
            bool mustProductKeySegment = IsPatternOfProductKeySegment(activationText);

            // Wenn 'der gesamte Key in CLIPBOARD war'
            if (mustProductKey)
            {
                // und dieser in das richtige Textboxthos einfügen will
                if (sender == textProductKey1 || sender == textProductKey2 || sender == textProductKey3 || sender == textProductKey4 || sender == textProductKey5)
                {
                    // 5 Split in das richtige Segment für jede Textbox
                    string[] lString = activationText.Split('-');
                    // Guards the indexing below; a text of five segments splits into exactly five
                    // parts.
                    if (lString.Count() != 5) return;
                    // Example: 'ABCDE-FGHIJ-KLMN2-OPQR3-STUV4' puts 'ABCDE' into box 1 through
                    // 'STUV4' into box 5, whichever box received the paste.
                    textProductKey1.Text = lString[0];
                    textProductKey2.Text = lString[1];
                    textProductKey3.Text = lString[2];
                    textProductKey4.Text = lString[3];
                    textProductKey5.Text = lString[4];
                    btnActivate.Focus();  // Fokussierung auf dem Aktivieren-Button
                    e.Handled = true;
                    return;
                }
            }
            // A single segment fills only the box that received the paste and moves focus to the
            // next box, or to the activate button after box 5; only the block matching sender
            // runs, since focus changes do not alter sender.
            if (mustProductKeySegment)
            {
                // Wenn Fokus auf Box 1
                if (sender == textProductKey1)
                {
                    textProductKey1.Text = activationText;
                    textProductKey2.Focus();
                }
                if (sender == textProductKey2)
                {
                    textProductKey2.Text = activationText;
                    textProductKey3.Focus();
                }
                if (sender == textProductKey3)
                {
                    textProductKey3.Text = activationText;
                    textProductKey4.Focus();
                }
                if (sender == textProductKey4)
                {
                    textProductKey4.Text = activationText;
                    textProductKey5.Focus();
                }
                if (sender == textProductKey5)
                {
                    textProductKey5.Text = activationText;
                    btnActivate.Focus();
                }
            }
        }

        private bool IsPatternOfProductKey(string anyText)
        {
            bool isPattern = false;
            // The length test makes the unanchored regex a whole-string check: the pattern spans
            // exactly 29 characters, so a match in a 29-character text covers all of it. Allowed
            // characters are A to Z, the digits 2 to 7 and '+', '=' and '/', compared
            // case-sensitively.
            if (anyText.Length == 29) //Pruefung des gesamten Produktcodes
            {
                string pattern1 = @"[A-Z2-7+=/]{5}-[A-Z2-7+=/]{5}-[A-Z2-7+=/]{5}-[A-Z2-7+=/]{5}-[A-Z2-7+=/]{5}";
                var matcher = Regex.Match(anyText, pattern1);
                if (matcher.Success) isPattern = true;
            }
            return isPattern;
        }

        private bool IsPatternOfProductKeySegment(string anyText)
        {
            bool isPattern = false;
            // Same idea for one segment: with length 5 the five-character match must be the whole
            // text. Example: 'AB2CD' passes, while 'ab2cd' and 'AB1CD' fail.
            if (anyText.Length == 5)    // Pruefung jedes einzelnen TextFeldes
            {
                string pattern = @"[A-Z2-7+=/]{5}";
                var matcher = Regex.Match(anyText, pattern);
                if (matcher.Success) isPattern = true;
            }
            return isPattern;
        }

        /// <summary>
        /// True only when every box holds a valid segment, the boxes joined with hyphens form a
        /// valid full key, and the registration name is not empty. Example: five boxes of 'ABCDE'
        /// join to a 29-character key and pass if a name is entered.
        /// </summary>
        private bool MatchesAllPattern()
        {
            bool one = IsPatternOfProductKeySegment(textProductKey1.Text);
            bool two = IsPatternOfProductKeySegment(textProductKey2.Text);
            bool three = IsPatternOfProductKeySegment(textProductKey3.Text);
            bool four = IsPatternOfProductKeySegment(textProductKey4.Text);
            bool five = IsPatternOfProductKeySegment(textProductKey5.Text);
            string longString = textProductKey1.Text + "-" + textProductKey2.Text + "-" + textProductKey3.Text + "-" + textProductKey4.Text + "-" + textProductKey5.Text;
            bool all = IsPatternOfProductKey(longString);
            // A name of only spaces passes here; DoActivation trims it before sending.
            bool six = !string.IsNullOrEmpty(textRegName.Text);
            if (one && two && three && four && five && all && six) return true;
            return false;
        }

        private bool IsProductKeyEmpty()
        {
            // True when at least one box is empty; BtnActivate_Click checks this before the
            // pattern test, so an unfinished key gets its own message.
            return (string.IsNullOrEmpty(textProductKey1.Text) || string.IsNullOrEmpty(textProductKey2.Text) || string.IsNullOrEmpty(textProductKey3.Text) || string.IsNullOrEmpty(textProductKey4.Text) || string.IsNullOrEmpty(textProductKey5.Text));
        }


        #region Events
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }



        #endregion

        /// <summary>
        /// Shows the message in the result box in bold red and switches the status area to the
        /// failure label and sad smiley. The progress bar is left alone, since DoActivation's
        /// finally block hides it.
        /// </summary>
        private void ErrorMessage(string message)
        {
            // Testanzeige
            textActivationKey.Text = Properties.Resources.Error + ": " + message;

            //GUI-Steuerung
            textActivationKey.IsEnabled = true;
            textActivationKey.Foreground = Brushes.Red;
            textActivationKey.FontWeight = FontWeights.Bold;

            // Anzeige im Fenster
            lblStatus.Content = Properties.Resources.ActMistaken;
            lblStatus.Foreground = Brushes.IndianRed;
            imgStatus.Source = bmpSadSmiley;
            stackPanelStatus.Visibility = Visibility.Visible;

            // After an out-of-date result the button caption offers the update purchase, matching
            // the branch at the start of BtnActivate_Click.
            if (isProductKeyOutOfDate)
            {
                btnActivate.Content = Properties.Resources.ActBuyUpdate;
            }
            else
            {
                btnActivate.Content = Properties.Resources.ActButton;
            }
        }


        /// <summary>
        /// Puts the dialog into its finished state: the activate button is hidden, cancel becomes a
        /// close button, and the success label and thumb image are shown before subscribers are
        /// told. DoActivation writes the activation string into the result box only after this
        /// call.
        /// </summary>
        private void ActivationSucceded()
        {
            //GUI-Steuerung
            textActivationKey.IsEnabled = true;
            textActivationKey.Foreground = Brushes.Black;
            textActivationKey.FontWeight = FontWeights.DemiBold;
            btnActivate.Visibility = Visibility.Hidden;
            btnCancel.Content = Properties.Resources.CloseButton;

            //Erfolgsausgabe
            lblStatus.Content = Properties.Resources.ActSuccess2;
            lblStatus.Foreground = Brushes.ForestGreen;
            imgStatus.Source = bmpThumbUp;
            stackPanelStatus.Visibility = Visibility.Visible;
            // Passes boxed true as the event argument to subscribers such as DlgNagScreen.
            LicensingSucceeded.Invoke(this, true);
        }

        /// <summary>
        /// Runs on the UI thread in steps: proxy settings, server request, reply markers,
        /// decryption, build-date check and saving. Each failing stage maps to its own error text,
        /// and the finally block hides the progress bar on every path through the try, including
        /// the early returns.
        /// </summary>
        private async Task DoActivation()
        {
            // Prüfung auf Proxy
            LicenceChecker licenceChecker = new LicenceChecker(appData);
            // Runs after the checker was built from the same appData object, so any product
            // variant change is made before the request is sent. It needs a non-empty fifth box,
            // which BtnActivate_Click ensures.
            CorrectProductID();    
            // With a proxy, missing credentials always open the modal proxy dialog; stored
            // credentials open it only if a test connection fails. The dialog works on the
            // checker's ProxyHelper, and activation continues after it closes either way.
            if (licenceChecker.ProxyHelper.ProxyExists == true)
            {
                if (licenceChecker.ProxyHelper.CredentialsExists == false)
                {
                    var dlgProxy = new GalriTor.Dialog.ProxySettings(licenceChecker.ProxyHelper);
                    dlgProxy.Owner = this;
                    dlgProxy.ShowDialog();
                }
                else
                {
                    // Proxydaten existieren, aber können ungültig sein -- nachfragen --
                    if (await licenceChecker.ProxyHelper.CheckProxyConnection() == false)
                    {
                        var dlgProxy = new GalriTor.Dialog.ProxySettings(licenceChecker.ProxyHelper);
                        dlgProxy.Owner = this;
                        dlgProxy.ShowDialog();
                    }
                }

            }

            try
            {
                // es wird immer gesendet, was in den Productkey-TEXTBOXEN steht
                string productKey = textProductKey1.Text + "-" + textProductKey2.Text + "-" + textProductKey3.Text + "-" + textProductKey4.Text + "-" + textProductKey5.Text;
                string activationString = await licenceChecker.RunActivationAsync(textRegName.Text.Trim(), productKey);

                // The reply is checked for these error markers before decryption; the out-of-date
                // marker sets the flag, so the activate button then opens the update link.
                if (activationString.Contains("error001: outofdate"))
                {
                    isProductKeyOutOfDate = true;
                    // The {#updateurl#} placeholder in the resource text is replaced by
                    // appData.UpdateLink.
                    ErrorMessage(Properties.Resources.ErrorOutOfDate.Replace("{#updateurl#}", appData.UpdateLink));
                    return;
                }

                if (activationString.Contains("error005: RegNameOrProductKeyInvalid"))
                {
                    ErrorMessage(Properties.Resources.ErrorRegNameOrProductKeyWrong);
                    return;
                }

                // Entschlüsselung des Strings und Testen
                try
                {
                    // tested die Entschlüsselung
                    licenceChecker.DecryptActivationKey(activationString);
                    // Builddatum der Software muss vor dem Ende der freien Updates liegen
                    if (appData.BuildDate < licenceChecker.RegistrationInfos.EndOfFreeUpdate)
                    {
                        try
                        {
                            // The file name is appended directly to PathOfActivationKey, so that
                            // path must end with a separator.
                            string filename = appData.PathOfActivationKey + "act.inc";  //AppData für den User
                            licenceChecker.SaveActivationKeyToFile(filename, activationString);
                            // ActivationSucceded runs only after a successful save; a save failure
                            // goes to the catch below and shows the save error instead.
                            ActivationSucceded();
                            textActivationKey.Text = Properties.Resources.ActSuccess + activationString;
                        }
                        catch (Exception ex)
                        {
                            ErrorMessage(Properties.Resources.ErrorSavingActivationKey + " (" + ex?.Message + " " + ex?.InnerException?.Message + ")");
                        }
                    }
                    else
                    {
                        isProductKeyOutOfDate = true;
                        ErrorMessage(Properties.Resources.ErrorOutOfDate.Replace("{#updateurl#}", appData.UpdateLink));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in DecryptActivationKey or in the date comparison ends here.
                    ErrorMessage(Properties.Resources.ErrorDecryptionActivationKey + " (" + ex?.Message + " " + ex?.InnerException?.Message + ")");
                }
            }
            catch (Exception ex)
            {
                // Besides a failed request, this also receives exceptions from the marker checks
                // above, and all of them are reported as server not available.
                ErrorMessage(Properties.Resources.ErrorServerNotAvailable + " (" + ex?.Message + " " + ex?.InnerException?.Message + ")");
            }
            finally
            {
                // Runs on every exit from the try, including the returns after error markers, so
                // the bar shown by BtnActivate_Click is hidden again.
                progressActivation.IsEnabled = false;
                progressActivation.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Switches appData.AppType between a base edition and its Pro edition from the last key
        /// character: 'P' selects Pro, 'S' selects the base edition, and any other character or
        /// type changes nothing. Example: SolraFen with a key ending in 'P' becomes SolraFenPro,
        /// and the later SolraFenPro check needs 'S', so it does not switch back. ZenleMex and
        /// WeldeVio are never changed.
        /// </summary>
        private void CorrectProductID()
        {
            // Last() throws on an empty string; this point is reached only after IsProductKeyEmpty
            // returned false.
            string lastChar = textProductKey5.Text.Last().ToString();
            //DranoRaPro durch benutzerdefiniertes letztes Zeichen aktivieren und setzen
            if (appData.AppType == AppType.DranoRaStandard && lastChar == "P")
            {
                appData.AppType = AppType.DranoRaPro;
            }
            if (appData.AppType == AppType.DranoRaPro && lastChar == "S")
            {
                appData.AppType = AppType.DranoRaStandard;
            }

            if (appData.AppType == AppType.SolraFen && lastChar == "P")
            {
                appData.AppType = AppType.SolraFenPro;
            }
            if (appData.AppType == AppType.SolraFenPro && lastChar == "S")
            {
                appData.AppType = AppType.SolraFen;
            }
            if ( appData.AppType == AppType.CaldeRa && lastChar == "P")
            {
                appData.AppType = AppType.CaldeRaPro;
            }
            if (appData.AppType == AppType.CaldeRaPro && lastChar == "S")
            {
                appData.AppType = AppType.CaldeRa;
            }

        }

        /// <summary>
        /// Checks run in order and stop at the first failure: out-of-date redirect, empty name,
        /// empty key box, pattern, network. Only when all of them pass is the progress bar shown
        /// and DoActivation started.
        /// </summary>
        private void BtnActivate_Click(object sender, RoutedEventArgs e)
        {
            // wenn OutOfDate button drücken bedeutet aufruf der Kaufsseite
            if (isProductKeyOutOfDate)
            {
                // While the flag is set, the button only opens the update page and no activation
                // is attempted.
                System.Diagnostics.Process.Start(appData.UpdateLink);
                return;
            }

            //Testen der Eingaben
            if (string.IsNullOrEmpty(textRegName.Text))
            {
                // Leere Regname
                ErrorMessage(Properties.Resources.ErrorEmptyRegName);
                return;
            }
            if (IsProductKeyEmpty())
            {
                // Leere ProduktKey Abfrage
                ErrorMessage(Properties.Resources.ErrorEmptyProductKey);
                return;
            }
            else
            {
                // Pruefung auf Pattern Productkey, falls es per CTRL-C eingegeben wird
                if (!MatchesAllPattern())
                {
                    ErrorMessage(Properties.Resources.ErrorProductKeyPattern);
                    return;
                }
            }

            // Internet Test 
            if (LicenceChecker.IsNetworkConnectionAvailable() == false)
            {
                ErrorMessage(Properties.Resources.ErrorNoNetworkConnection);
                return;
            }
            
            progressActivation.IsEnabled = true;
            progressActivation.Visibility = Visibility.Visible;

            // Hides the status of a previous attempt while the request runs. DoActivation is then
            // started and not awaited, so this handler returns at once and results arrive through
            // ErrorMessage or ActivationSucceded.
            stackPanelStatus.Visibility = Visibility.Hidden;
            // Client to Server senden und Empfangen
            var task = DoActivation();
        }

        #region Key1-5

        /// <summary>
        /// Each KeyUp handler passes its own box; the check happens on key release, once the typed
        /// character is already in the text.
        /// </summary>
        private void textProductKey1_KeyUp(object sender, KeyEventArgs e)
        {
            FocusOnUncompletedTextbox(textProductKey1);
        }

        private void textProductKey2_KeyUp(object sender, KeyEventArgs e)
        {
            FocusOnUncompletedTextbox(textProductKey2);
        }

        private void textProductKey3_KeyUp(object sender, KeyEventArgs e)
        {
            FocusOnUncompletedTextbox(textProductKey3);
        }


        private void textProductKey4_KeyUp(object sender, KeyEventArgs e)
        {
            FocusOnUncompletedTextbox(textProductKey4);
        }

        private void textProductKey5_KeyUp(object sender, KeyEventArgs e)
        {
            FocusOnUncompletedTextbox(textProductKey5);
        }

        /// <summary>
        /// Once the active box holds five or more characters, focus goes to the first box, counting
        /// from box 1, that is shorter than five characters or fails the segment pattern, or to the
        /// activate button if none does. Example: box 1 valid, box 2 holding 'AB' and box 3 just
        /// completed send focus back to box 2. A box with six characters also counts as unfinished,
        /// because the segment check needs exactly five.
        /// </summary>
        private void FocusOnUncompletedTextbox(TextBox activeTextbox)
        {
            // Die aktuelle Textbox muss mindestens 5 Zeichen haben ...
            if (activeTextbox.Text.Length >= 5)
            {
                // ... dann überprüfung der 1-4 Textbox und fokusierung (wenn ein falsches Pattern korrigiert wird)
                TextBox focusedTextbox = null;
                if (textProductKey1.Text.Length < 5 || !(IsPatternOfProductKeySegment(textProductKey1.Text)))
                {
                    focusedTextbox = textProductKey1;
                }
                else if (textProductKey2.Text.Length < 5 || !(IsPatternOfProductKeySegment(textProductKey2.Text)))
                {
                    focusedTextbox = textProductKey2;
                }
                else if (textProductKey3.Text.Length < 5 || !(IsPatternOfProductKeySegment(textProductKey3.Text)))
                {
                    focusedTextbox = textProductKey3;
                }
                else if (textProductKey4.Text.Length < 5 || !(IsPatternOfProductKeySegment(textProductKey4.Text)))
                {
                    focusedTextbox = textProductKey4;
                }
                else if (textProductKey5.Text.Length < 5 || !(IsPatternOfProductKeySegment(textProductKey5.Text)))
                {
                    focusedTextbox = textProductKey5;
                }

                if (focusedTextbox != null)
                {
                    focusedTextbox.Focus();
                }
                else
                {
                    btnActivate.Focus();
                }
            }
        }

        /// <summary>
        /// Marks a box orange-red only when it holds exactly five characters that fail the pattern,
        /// so a box still being typed keeps its normal background. Example: 'AB1CD' turns
        /// orange-red, while 'AB' and 'AB2CD' get defaultBackgroundBrush.
        /// </summary>
        private void ChangeBackgroundColorIfWrongKeyPattern(TextBox tb)
        {
            if (tb.Text.Length == 5 && !(IsPatternOfProductKeySegment(tb.Text)))
            {
                tb.Background =Brushes.OrangeRed;
            }
            else
            {
                tb.Background = defaultBackgroundBrush;
            }
        }

        /// <summary>
        /// Each TextChanged handler recolours only its own box, including when the paste handler
        /// fills all five at once.
        /// </summary>
        private void textProductKey1_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeBackgroundColorIfWrongKeyPattern(textProductKey1);
        }

        private void textProductKey2_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeBackgroundColorIfWrongKeyPattern(textProductKey2);
        }

        private void textProductKey3_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeBackgroundColorIfWrongKeyPattern(textProductKey3);
        }

        private void textProductKey4_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeBackgroundColorIfWrongKeyPattern(textProductKey4);
        }

        private void textProductKey5_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeBackgroundColorIfWrongKeyPattern(textProductKey5);
        }

        #endregion
    }
}
