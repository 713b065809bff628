// Stand-in for Ninject, Ninject.Web.Common and Ninject.MVC5, which no registry here serves.
// Only what NinjectWebCommon calls: a kernel that hands out the bound classes and builds any other
// class (the controllers) by constructor injection, and a Bootstrapper that makes it MVC's DependencyResolver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel : IDisposable
    {
        BindingTo<T> Bind<T>();
        object TryGet(Type type);
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Func<IKernel, object>> bindings = new Dictionary<Type, Func<IKernel, object>>();

        public BindingTo<T> Bind<T>()
        {
            return new BindingTo<T>(bindings);
        }

        // The bound class, else a concrete class built from its widest constructor, else null.
        public object TryGet(Type type)
        {
            Func<IKernel, object> create;
            if (bindings.TryGetValue(type, out create))
                return create(this);
            if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
                return null;
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null)
                return null;
            return constructor.Invoke(constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray());
        }

        public void Dispose()
        {
            // Only drops the bindings, while Ninject's kernel also disposes the instances it keeps
            // in scope.
            bindings.Clear();
        }
    }

    public class BindingTo<T>
    {
        private readonly Dictionary<Type, Func<IKernel, object>> bindings;

        public BindingTo(Dictionary<Type, Func<IKernel, object>> bindings)
        {
            this.bindings = bindings;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            bindings[typeof(T)] = kernel => kernel.TryGet(typeof(TImplementation));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            bindings[typeof(T)] = kernel => method(kernel);
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernelInstance;

        public IKernel Kernel
        {
            get { return kernelInstance; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernelInstance = createKernelCallback();
            DependencyResolver.SetResolver(new NinjectDependencyResolver(kernelInstance));
        }

        public void ShutDown()
        {
            kernelInstance.Dispose();
            kernelInstance = null;
        }
    }

    public class NinjectDependencyResolver : IDependencyResolver
    {
        private readonly IKernel kernel;

        public NinjectDependencyResolver(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public object GetService(Type serviceType)
        {
            return kernel.TryGet(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            // Always empty in this stub, while Ninject's resolver answers every binding of the
            // type.
            return Enumerable.Empty<object>();
        }
    }

    // Starts the modules bound to IHttpModule in the kernel.
    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            var module = (IHttpModule)new Bootstrapper().Kernel.TryGet(typeof(IHttpModule));
            if (module != null)
                module.Init(context);
        }

        public void Dispose()
        {
        }
    }

    // Nothing is bound per request or injected into the application here: both modules have nothing to do.
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }
}
