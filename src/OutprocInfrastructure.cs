/*
 * Hosts an out-of-process service: Run makes one list that acts as both content manager and eager
 * initializer, passes it to the common container creator, then passes it with that result to the
 * out-of-process creator. It logs what was added and waits for input to end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.OutprocInfrastructure;
using Renvilia.Containers;

namespace Enterprise.Common.LiteContainer
{
	public interface ILiteContainerContentManager
	{
		void Add(object instance);
	}
}

namespace Enterprise.Common.LiteContainer.EagerInitialization
{
	public interface IEagerObjectsInitializer
	{
	}
}

namespace Enterprise.Common.OutprocInfrastructure
{
	public record ContainerCreatorsHolder<TContainer>(
		Func<ILiteContainerContentManager, IEagerObjectsInitializer, TContainer> CommonContainerCreator,
		Action<ILiteContainerContentManager, IEagerObjectsInitializer, TContainer> OutprocContainerCreator);
}

namespace BusinessRules.Scanning.OutprocInfrastructure
{
	public static class RenviliaOutprocService
	{
		public static void Run<TContainer>(ContainerCreatorsHolder<TContainer> containerCreators, string serviceName, string servicesDllFolder, TextWriter log)
		{
			var content = new ServiceContent();
			// The common container must exist first, because the out-of-process creator takes it
			// as its third argument.
			var commonContainer = containerCreators.CommonContainerCreator(content, content);
			containerCreators.OutprocContainerCreator(content, content, commonContainer);
			(log ?? Console.Out).WriteLine($"{serviceName} runs from {servicesDllFolder} with {string.Join(", ", content)}");
			// Run returns only once standard input reaches end of stream.
			Console.In.ReadToEnd();
		}

		private class ServiceContent : List<object>, ILiteContainerContentManager, IEagerObjectsInitializer
		{
		}
	}
}

namespace Renvilia.Containers
{
	public class RenviliaOutprocServiceContainer
	{
	}
}

namespace Renvilia.Containers.Updater
{
	public class UpdaterOutprocContainer
	{
		public UpdaterOutprocContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, RenviliaOutprocServiceContainer commonContainer)
		{
			// Each instance adds itself to the content it is given.
			container.Add(this);
		}

		public static RenviliaOutprocServiceContainer CreateCommonOutprocContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, bool addCommonContainer)
		{
			var commonContainer = new RenviliaOutprocServiceContainer();
			// When false, the container is still returned but is not added to the content, so
			// Run's log will not list it.
			if (addCommonContainer)
			{
				container.Add(commonContainer);
			}
			return commonContainer;
		}
	}
}
