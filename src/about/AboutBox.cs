using System;
using System.Reflection;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Navigation;
using System.Xml;
using System.IO;

namespace net.zaltatec.revit.anglevalidation.about
{
    /// <summary>
    /// A dialog box that displays information about this application.  The contents of the dialog
    /// are data-driven via an XML file, supporting localization.
    /// 
    /// To show the dialog, first set the <em>Owner</em> property on the dialog instance.
    /// 
    /// The XML data is taken from the <em>aboutProvider</em> resource.
    /// </summary>
    public partial class AboutBox : Window
    {
        /// <summary>
        /// <code>
        /// ApplicationInfo/Title
        /// </code>
        /// </summary>
        private const string xPathTitle = "ApplicationInfo/Title";

        /// <summary>
        /// <code>
        /// ApplicationInfo/Version
        /// </code>
        /// </summary>
        private const string xPathVersion = "ApplicationInfo/Version";

        /// <summary>
        /// <code>
        /// ApplicationInfo/Description
        /// </code>
        /// </summary>
        private const string xPathDescription = "ApplicationInfo/Description";

        /// <summary>
        /// <code>
        /// ApplicationInfo/Product
        /// </code>
        /// </summary>
        private const string xPathProduct = "ApplicationInfo/Product";

        /// <summary>
        /// <code>
        /// ApplicationInfo/Copyright
        /// </code>
        /// </summary>
        private const string xPathCopyright = "ApplicationInfo/Copyright";

        /// <summary>
        /// <code>
        /// ApplicationInfo/Company
        /// </code>
        /// </summary>
        private const string xPathCompany = "ApplicationInfo/Company";

        /// <summary>
        /// <code>
        /// ApplicationInfo/Link
        /// </code>
        /// </summary>
        private const string xPathLink = "ApplicationInfo/Link";

        /// <summary>
        /// <code>
        /// ApplicationInfo/Link/@Uri
        /// </code>
        /// </summary>
        private const string xPathLinkUri = "ApplicationInfo/Link/@Uri";

        /// <summary>
        /// <code>
        /// Title
        /// </code>
        /// </summary>
        private const string propertyNameTitle = "Title";

        /// <summary>
        /// <code>
        /// Description
        /// </code>
        /// </summary>
        private const string propertyNameDescription = "Description";

        /// <summary>
        /// <code>
        /// Product
        /// </code>
        /// </summary>
        private const string propertyNameProduct = "Product";

        /// <summary>
        /// <code>
        /// Copyright
        /// </code>
        /// </summary>
        private const string propertyNameCopyright = "Copyright";

        /// <summary>
        /// <code>
        /// Company
        /// </code>
        /// </summary>
        private const string propertyNameCompany = "Company";

        /// <summary>
        /// The root <em>XPath</em> to the application information
        /// in the data file.
        /// </summary>
        /// <value>
        /// <code>
        /// ApplicationInfo/
        /// </code>
        /// </value>
        private const string xPathRoot = "ApplicationInfo/";

        /// <summary>
        /// The <see cref="XmlDocument"/> that holds the XML data.
        /// </summary>
        private XmlDocument xmlDoc;

        /// <summary>
        /// Caches the <see cref="XmlDocument"/> that contains the contents
        /// of the data file.
        /// </summary>
        protected virtual XmlDocument ResourceXmlDocument
        {
            get
            {
                // Only a found document is cached. If the aboutProvider resource is missing, every
                // call looks it up again and returns null.
                if (this.xmlDoc == null)
                {
                    // TryFindResource returns null instead of throwing. The provider is declared
                    // in this window's own resources.
                    var provider = this.TryFindResource("aboutProvider") as XmlDataProvider;

                    if (provider != null)
                    {
                        // The provider's XPath is not applied to this document. Queries start from
                        // the document root, hence the ApplicationInfo/ prefix on every path.
                        this.xmlDoc = provider.Document;
                    }
                }

                return this.xmlDoc;
            }
        }

        /// <summary>
        /// Reads an XML data into the given <see cref="XmlDocument"/>.
        /// </summary>
        /// <param name="xpathQuery">The <em>XPath</em> query string to the data.</param>
        protected virtual string GetLogicalResourceString(string xpathQuery)
        {
            // Missing data yields an empty string, never null, so callers can test against
            // string.Empty.
            string logicalResourceString = string.Empty;
            XmlDocument doc = this.ResourceXmlDocument;

            if (doc != null)
            {
                // SelectSingleNode returns only the first match, and a null node means the path is
                // absent.
                XmlNode node = doc.SelectSingleNode(xpathQuery);

                if (node != null)
                {
                    // Attribute queries such as Link/@Uri read the attribute value. Element
                    // queries read all inner text, so Link yields its visible text.
                    if (node is XmlAttribute)
                    {
                        logicalResourceString = node.Value;
                    }
                    else
                    {
                        logicalResourceString = node.InnerText;
                    }
                }
            }

            return logicalResourceString;
        }

        /// <summary>
        /// Used by the base <c>AboutBox</c> type.
        /// </summary>
        /// <remarks>
        /// This ensures a different <em>XAML</em> path when called
        /// by the base type.  The <em>XAML</em> declaration for the derived
        /// type will not define a parameterless constructor, so the
        /// <em>Application Model</em> provides one during the InitializeComponent
        /// call.
        /// </remarks>
        protected AboutBox()
        {
            // InitializeComponent loads the XAML, including the aboutProvider resource that every
            // property getter depends on.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the AboutBox class.
        /// </summary>
        /// <param name="parent">A reference to the parent/owner <see cref="Window"/> of this dialog.</param>
        public AboutBox(Window parent)
            : this()
        {
            // Set the owner
            Owner = parent;
        }

        /// <summary>
        /// Gets the product title.
        /// </summary>
        /// <value>A <see cref="string"/> value that contains the product title.</value>
        /// <remarks>
        /// If this property is not available, the name of the application file is used.
        /// </remarks>
        public string ProductTitle
        {
            get
            {
                // Retrieve the value of the AssemblyTitleAttribute in the
                // application's metadata.
                var productTitle = this.CalculatePropertyValue<AssemblyTitleAttribute>(
                    propertyNameTitle, xPathTitle);

                // If the AssemblyTitleAttribute does not exist, use the name of the application's file.
                if (string.IsNullOrEmpty(productTitle))
                {
                    // CodeBase is a file URI of this add-in's assembly, and only its file name
                    // without extension is kept.
                    productTitle = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
                }

                return productTitle;
            }
        }

        /// <summary>
        /// Gets the product version
        /// </summary>
        /// <value>A <see cref="string"/> value that contains the product version.</value>
        public string Version
        {
            get
            {
                string value = string.Empty;

                // Try to get the value from the assembly manifest
                var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

                // The assembly's version takes precedence, so the XML Version element is only a
                // fallback.
                if (assemblyVersion != null)
                {
                    value = assemblyVersion.ToString();
                }
                else
                {
                    // Otherwise, retrieve from the resources XML file.
                    value = this.GetLogicalResourceString(xPathVersion);
                }

                return value;
            }
        }

        /// <summary>
        /// Gets the product description.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> value that contains the product description.
        /// </value>
        /// <remarks>
        /// First attempts to retrieve the value from the assembly metadata, otherwise
        /// reads the value from the XML data file.
        /// </remarks>
        public string Description
        {
            get
            {
                return this.CalculatePropertyValue<AssemblyDescriptionAttribute>(
                    propertyNameDescription, xPathDescription);
            }
        }

        /// <summary>
        /// Gets the product short name.
        /// </summary>
        /// <value>A <see cref="string"/> value that contains the product name.</value>
        /// <remarks>
        /// First attempts to retrieve the value from the assembly metadata, otherwise
        /// reads the value from the XML data file.
        /// </remarks>
        public string Product
        {
            get
            {
                return this.CalculatePropertyValue<AssemblyProductAttribute>(propertyNameProduct, xPathProduct);
            }
        }

        /// <summary>
        /// Gets the product copyright.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> value that contains the product copyright.
        /// </value>
        /// <remarks>
        /// First attempts to retrieve the value from the assembly metadata, otherwise
        /// reads the value from the XML data file.
        /// </remarks>
        public string Copyright
        {
            get
            {
                return this.CalculatePropertyValue<AssemblyCopyrightAttribute>(propertyNameCopyright, xPathCopyright);
            }
        }

        /// <summary>
        /// Gets the product company name.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> value that contains the product company name.
        /// </value>
        /// <remarks>
        /// First attempts to retrieve the value from the assembly metadata, otherwise
        /// reads the value from the XML data file.
        /// </remarks>
        public string Company
        {
            get
            {
                return this.CalculatePropertyValue<AssemblyCompanyAttribute>(propertyNameCompany, xPathCompany);
            }
        }

        /// <summary>
        /// Gets the product link text.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> value that contains the product link text.
        /// </value>
        /// <remarks>
        /// Reads the value from the XML data file.
        /// </remarks>
        public string LinkText
        {
            get
            {
                // This reads the Link element's text, not its Uri attribute.
                return this.GetLogicalResourceString(xPathLink);
            }
        }

        /// <summary>
        /// Gets the product link URI.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> value that contains the product link URI.
        /// </value>
        /// <remarks>
        /// Reads the value from the XML data file.
        /// </remarks>
        public string LinkUri
        {
            get
            {
                return this.GetLogicalResourceString(xPathLinkUri);
            }
        }

        /// <summary>
        /// Gets/Sets the <code>T</code> value from the application metadata.
        /// </summary>
        /// <param name="propertyName">The name of the property from the application metadata.</param>
        /// <param name="xpathQuery">The <em>XPath</em> query string to the data on any failure.</param>
        /// <returns>A <see cref="string"/> value that contains application metadata item.</returns>
        private string CalculatePropertyValue<T>(string propertyName, string xpathQuery)
        {
            var value = string.Empty;
            // GetExecutingAssembly is this add-in's assembly, so the values come from its own
            // assembly attributes, not from Revit's.
            var customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);

            if (customAttributes.Length > 0)
            {
                // Only the first attribute of type T is read. The property named propertyName,
                // such as Title on AssemblyTitleAttribute, is fetched by reflection.
                var attribute = customAttributes[0];
                var property = attribute.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
                if (property != null)
                    value = property.GetValue(attribute, null) as string;

            }

            // The XML is read when the attribute is absent, lacks the named public instance
            // property, or holds an empty string.
            if (value == string.Empty)
            {
                value = this.GetLogicalResourceString(xpathQuery);
            }

            return value;
        }

        /// <summary>
        /// Launches the default mail client and browses to the web site specified
        /// in the <see cref="Hyperlink"/>.
        /// </summary>
        /// <remarks>
        /// This implementation handles both standard web URI and "mailto:" URI.
        /// </remarks>
        private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Links with an empty or missing URI are left unhandled.
            if (e.Uri != null && !String.IsNullOrEmpty(e.Uri.OriginalString))
            {
                // AbsoluteUri requires an absolute NavigateUri and throws
                // InvalidOperationException for a relative one. The shell then opens it in the
                // default browser, or in the mail client for mailto.
                string destinationUri = e.Uri.AbsoluteUri;

                // Use ShellExecute to determine the correct command to perform the navigate request.
                Process.Start(new ProcessStartInfo(destinationUri));

                // Marking the event handled keeps it from routing to further handlers.
                e.Handled = true;
            }
        }
    }
}
