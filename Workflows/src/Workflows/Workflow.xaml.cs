namespace Workflows
{
    using System;
    using System.Activities;
    using Infrastructure;

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class Workflow : System.Activities.Activity, System.ComponentModel.ISupportInitialize
    {
        private bool _contentLoaded;

        private System.Activities.InOutArgument<Infrastructure.Context> _Context;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        public Workflow()
        {
            this.InitializeComponent();
        }

        public System.Activities.InOutArgument<Infrastructure.Context> Context
        {
            get
            {
                return this._Context;
            }
            set
            {
                this._Context = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            string resourceName = this.FindResource();

            System.IO.Stream stream = typeof(Workflow).Assembly.GetManifestResourceStream(resourceName);
            System.Xml.XmlReader reader = null;
            System.Xaml.XamlReader xamlReader = null;
            System.Xaml.XamlObjectWriter objectWriter = null;

            try
            {
                System.Xaml.XamlSchemaContext xamlSchemaContext = XamlStaticHelperNamespace._XamlStaticHelper.SchemaContext;
                reader = System.Xml.XmlReader.Create(stream);
                System.Xaml.XamlXmlReaderSettings readerSettings = new System.Xaml.XamlXmlReaderSettings();
                readerSettings.LocalAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                readerSettings.AllowProtectedMembersOnRoot = true;
                
                xamlReader = new System.Xaml.XamlXmlReader(reader, xamlSchemaContext, readerSettings);

                System.Xaml.XamlObjectWriterSettings objectWriterSettings = new System.Xaml.XamlObjectWriterSettings();
                objectWriterSettings.RootObjectInstance = this;
                objectWriterSettings.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(Workflow));
                objectWriter = new System.Xaml.XamlObjectWriter(xamlSchemaContext, objectWriterSettings);
                System.Xaml.XamlServices.Transform(xamlReader, objectWriter);
            }
            finally
            {
                if (reader != null)
                {
                    ((System.IDisposable)(reader)).Dispose();
                }
                if (xamlReader != null)
                {
                    ((System.IDisposable)(xamlReader)).Dispose();
                }
                if (objectWriter != null)
                {
                    ((System.IDisposable)(objectWriter)).Dispose();
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        private string FindResource()
        {
            string[] resources = typeof(Workflow).Assembly.GetManifestResourceNames();
            foreach (string resource in resources)
            {
                if (resource.Contains(".Workflow.g.xaml") || resource.Equals("Workflow.g.xaml"))
                {
                    return resource;
                }
            }

            throw new System.InvalidOperationException("Resource not found.");
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            this.InitializeComponent();
        }
    }
}
