// Stand-in for the platform's service utility library: Services.Common.Utils.ServiceClient<T>,
// a disposable WCF client that hands the caller the service's channel.
using System;
using System.ServiceModel;

namespace Services.Common.Utils
{
	public class ServiceClient<T> : IDisposable where T : class
	{
		private readonly ChannelFactory<T> factory;

		public ServiceClient(string remoteAddress)
		{
			factory = new ChannelFactory<T>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(remoteAddress));
			Channel = factory.CreateChannel();
		}

		public T Channel { get; private set; }

		public void Dispose()
		{
			var channel = Channel as ICommunicationObject;
			try
			{
				if (channel != null && channel.State != CommunicationState.Faulted)
					channel.Close();
				factory.Close();
			}
			catch (CommunicationException)
			{
				factory.Abort();
			}
		}
	}
}
