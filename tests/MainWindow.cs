using System;
using System.Reflection;
using MCXShape;

namespace MCXShape.Tests
{
    /// <summary>
    /// The program's main window, reached the way the program itself drives it. Its private
    /// members are read and called by name.
    /// </summary>
    class MainWindow : IDisposable
    {
        public readonly frmOne Form = new frmOne();

        public MCXShapeData Data
        {
            get { return (MCXShapeData)Field("mcxData"); }
        }

        public object Field(string name)
        {
            return typeof(frmOne).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void SetField(string name, object value)
        {
            typeof(frmOne).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
        }

        public object Call(string name, params object[] args)
        {
            try
            {
                return typeof(frmOne).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public NetBiterTemplate.NetBiterTemplateConfig GatewayConfig()
        {
            return (NetBiterTemplate.NetBiterTemplateConfig)Call("GetGatewayTemplateClass");
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
