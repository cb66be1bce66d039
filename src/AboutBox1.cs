/*
 * Version dialog: product name, version, copyright, company and description, taken from the
 * assembly's attributes, and an OK button.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Set1660
{
    partial class AboutBox1 : Form
    {
        /// <summary>
        /// Replaces the designer's placeholder texts once InitializeComponent has built the
        /// controls. The product and company names come from Application. The version is read from
        /// the executing assembly's name rather than from an attribute.
        /// </summary>
        public AboutBox1()
        {
            InitializeComponent();
            this.Text = String.Format("{0} のバージョン情報", Application.ProductName);
            this.labelProductName.Text = Application.ProductName;
            this.labelVersion.Text = String.Format("バージョン {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            this.labelCopyright.Text = AssemblyCopyright;
            this.labelCompanyName.Text = Application.CompanyName;
            this.textBoxDescription.Text = AssemblyDescription;
        }

        #region アセンブリ属性アクセサー

        /// <summary>
        /// Reads the description attribute declared on the executing assembly and uses the first
        /// one found. If the assembly declares none, an empty string is returned, so the text box
        /// is left blank.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        #endregion
    }
}
