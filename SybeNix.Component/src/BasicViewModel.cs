/*
 * Base for panel view models. Each constructor resolves the ISybeNixBaseModel registered in
 * DryIocContiner.BaseContainer and keeps it, cast to DesignViewModel, as Parent.
 */
using DryIoc;
using SybeNix.Common;
using SybeNix.Ioc;

namespace SybeNix.Component
{
    /// <summary>
    /// 基本的视图
    /// </summary>
    public abstract class BasicViewModel : SybeNixBaseModel
    {
        public DesignViewModel Parent { get; }

        public BasicViewModel()
        {
            if (Parent == null)
            {
                Parent = (DesignViewModel)Resolver.Resolve<ISybeNixBaseModel>(DryIocContiner.BaseContainer);
            }
        }
    }
}
