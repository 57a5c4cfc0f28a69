/*
 * Starts the updater as an out-of-process service by handing RenviliaOutprocService.Run a service
 * name, a DLL folder path and two callbacks that build its containers.
 */
using BusinessRules.Scanning.OutprocInfrastructure;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.OutprocInfrastructure;
using Renvilia.Containers;
using Renvilia.Containers.Updater;

namespace Renvilia.Updater
{
	public static class Program
	{
		public static void Main()
		{
			// The lambda builds the common container, passing false as its flag, and
			// CreateOutprocContainer takes that container type as its third argument.
			RenviliaOutprocService.Run<RenviliaOutprocServiceContainer>(
				new ContainerCreatorsHolder<RenviliaOutprocServiceContainer>(
					(container, eagerObjectsInitializer) =>
						UpdaterOutprocContainer.CreateCommonOutprocContainer(
							container, eagerObjectsInitializer,
							false),
					CreateOutprocContainer),
				"UpdaterOutprocService",
				"x86ServicesDll\\",
				null);
		}

		/// <summary>
		/// Builds an UpdaterOutprocContainer from the content manager, eager initializer and common
		/// container it receives.
		/// </summary>
		private static void CreateOutprocContainer(
			ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer,
			RenviliaOutprocServiceContainer commonContainer)
		{
			var updaterOutprocContainer =
				new UpdaterOutprocContainer(container, eagerObjectsInitializer, commonContainer);
		}
	}
}
