using System.Reflection;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace Dorsaren
{
    /// <summary>
    /// Forms logging: while it exists, the add-in's form regions and the code that places them in
    /// Outlook's windows log everything they do (level Debug), whatever the log configuration says
    /// for them.
    /// </summary>
    public class ADXFormsLogger
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string[] FormsLoggerNames = { "Dorsaren.Forms", typeof(FormsManagerHandler).FullName };

        public ADXFormsLogger()
        {
            foreach (string name in FormsLoggerNames)
            {
                ((Logger)LogManager.GetLogger(name).Logger).Level = Level.Debug;
            }
            log.Info("Forms logging turned on");
        }
    }
}
