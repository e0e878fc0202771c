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
                // Each read builds a new Container, so two reads never share registrations or
                // singletons.
                return new Container();
            }
        }

        public static Container Container { get; set; }

        public static Container BaseContainer { get; set; }


    }
}
