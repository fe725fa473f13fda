namespace XamlStaticHelperNamespace
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "4.0.0.0")]
    internal class _XamlStaticHelper
    {
        private static System.WeakReference schemaContextField;

        private static System.Collections.Generic.IList<System.Reflection.Assembly> assemblyListField;

        internal static System.Xaml.XamlSchemaContext SchemaContext
        {
            get
            {
                System.Xaml.XamlSchemaContext xsc = null;
                if ((schemaContextField != null))
                {
                    xsc = ((System.Xaml.XamlSchemaContext)(schemaContextField.Target));
                    if ((xsc != null))
                    {
                        return xsc;
                    }
                }
                if ((_XamlStaticHelper.AssemblyList.Count > 0))
                {
                    xsc = new System.Xaml.XamlSchemaContext(_XamlStaticHelper.AssemblyList);
                }
                else
                {
                    xsc = new System.Xaml.XamlSchemaContext();
                }
                schemaContextField = new System.WeakReference(xsc);
                return xsc;
            }
        }

        internal static System.Collections.Generic.IList<System.Reflection.Assembly> AssemblyList
        {
            get
            {
                if ((assemblyListField == null))
                {
                    assemblyListField = _XamlStaticHelper.LoadAssemblies();
                }
                return assemblyListField;
            }
        }

        private static System.Collections.Generic.IList<System.Reflection.Assembly> LoadAssemblies()
        {
            System.Collections.Generic.List<System.Reflection.Assembly> asmList = new System.Collections.Generic.List<System.Reflection.Assembly>();
            asmList.Add(_XamlStaticHelper.Load("Microsoft.CSharp, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            asmList.Add(_XamlStaticHelper.Load("mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("System.Activities, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
            asmList.Add(_XamlStaticHelper.Load("System.Core, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("System.Data.DataSetExtensions, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("System.Data, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("System.ServiceModel.Activities, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
            asmList.Add(_XamlStaticHelper.Load("System.ServiceModel, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("System.Xaml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("System.Xml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("System.Xml.Linq, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            asmList.Add(_XamlStaticHelper.Load("Entities, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
            asmList.Add(_XamlStaticHelper.Load("Infrastructure, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
            asmList.Add(_XamlStaticHelper.Load("Workflows.Activities, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
            asmList.Add(Assembly.GetExecutingAssembly());
            return asmList;
        }

        private static System.Reflection.Assembly Load(string assemblyNameVal)
        {
            System.Reflection.AssemblyName asmName = new System.Reflection.AssemblyName(assemblyNameVal);
            byte[] publicKeyToken = asmName.GetPublicKeyToken();
            System.Reflection.Assembly retVal = null;
            try
            {
                retVal = System.Reflection.Assembly.Load(asmName.FullName);
            }
            catch (System.Exception )
            {
                System.Reflection.AssemblyName partialVersionAssemblyName = new System.Reflection.AssemblyName(asmName.Name);
                if ((publicKeyToken != null))
                {
                    partialVersionAssemblyName.SetPublicKeyToken(publicKeyToken);
                }
                retVal = System.Reflection.Assembly.Load(partialVersionAssemblyName);
            }
            return retVal;
        }
    }
}
