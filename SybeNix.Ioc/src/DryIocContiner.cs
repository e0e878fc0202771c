using DryIoc;

namespace SybeNix.Ioc
{
    public class DryIocContiner
    {
       public static IContainer container = null;

        public static IContainer Instance
        {
            get
            {
                // The first read builds a Container and later reads return that same one, so
                // registrations and singletons are shared.
                return container ?? (container = new Container());
            }
        }

        public static Container Container { get; set; }

        public static Container BaseContainer { get; set; }


    }
}
