/*
 * Code-behind for the W3.CSS design panel; it only loads its XAML and exposes the view model
 * declared there as a resource.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using LandaBex.Common;
using LandaBex.Dialogs;
using CommonFormMakerControlsWPF.ViewModels.MainFormPanels;
using FormMakerLogic;
using FormMakerLogic.TemplatesLogic;

namespace CommonFormMakerControlsWPF.MainFormPanels
{
    /// <summary>
    ///     Interaction logic for W3CSSDesignPanel.xaml
    /// </summary>
    public partial class W3CSSDesignPanel : BaseFormPanel
    {
        public W3CSSDesignPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast throws if the resource keyed "ViewModel" has another type.
        /// </summary>
        public W3CssDesignPanelViewModel ViewModel => (W3CssDesignPanelViewModel)this.Resources["ViewModel"];
    }
}
