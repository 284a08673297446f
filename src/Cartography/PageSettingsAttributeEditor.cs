/*
 * Lets a property grid edit a PageSettings value through the Windows page setup dialog, opened
 * modally when the grid has an instance to edit. Before showing the dialog it saves the margins
 * and multiplies each by 2.54. If the user does not confirm with OK, it puts the saved margins
 * back. The same PageSettings object is changed in place and returned, so the grid's value keeps
 * its identity.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Drawing.Printing;
using System.Windows.Forms.Design;

namespace ZENLEREX.Win.Reporting.Basics.Cartography {
    public class PageSettingsAttributeEditor : System.Drawing.Design.UITypeEditor {
        /// <summary>
        /// The service only has to be present; the dialog itself is shown with ShowDialog, not
        /// through this service.
        /// </summary>
        IWindowsFormsEditorService edSvc = null;

        public PageSettingsAttributeEditor() {}

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            if (context != null && context.Instance != null && provider != null) {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (edSvc != null) {
                    Margins oldMargins = new Margins();
                    // Throws InvalidCastException if value is not a PageSettings.
                    PageSettings pgSettings = (PageSettings)value;
                    //保护原始数据
                    oldMargins.Top = pgSettings.Margins.Top;
                    oldMargins.Bottom = pgSettings.Margins.Bottom;
                    oldMargins.Left = pgSettings.Margins.Left;
                    oldMargins.Right = pgSettings.Margins.Right;

                    // Each margin is multiplied by 2.54 and rounded, so 100 becomes 254. On OK the
                    // object keeps whatever the dialog leaves, starting from these scaled values.
                    pgSettings.Margins.Top = Convert.ToInt32(pgSettings.Margins.Top * 2.54f);
                    pgSettings.Margins.Bottom = Convert.ToInt32(pgSettings.Margins.Bottom * 2.54f);
                    pgSettings.Margins.Left = Convert.ToInt32(pgSettings.Margins.Left * 2.54f);
                    pgSettings.Margins.Right = Convert.ToInt32(pgSettings.Margins.Right * 2.54f);

                    PageSetupDialog settings = new PageSetupDialog();
                    settings.PageSettings = pgSettings;
                    // Unless the dialog is confirmed with OK, the edit is treated as cancelled and
                    // the unscaled margins are restored.
                    if (settings.ShowDialog() != DialogResult.OK)//判断是否取消
                        settings.PageSettings.Margins = oldMargins;//如取消
                    
                }
            }
            return value;
        }

        /// <summary>
        /// Modal only when there is an instance to edit; otherwise the base class's style is used.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
            if (context != null && context.Instance != null) {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);

        }
    }
}
