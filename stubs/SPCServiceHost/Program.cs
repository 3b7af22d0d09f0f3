// Stands in for IIS, which serves SPCService.svc in production: opens SPCAnalysisWeb.SPCService at
// http://127.0.0.1:8080/SPCService.svc with Web.config as its configuration and runs until stopped.
namespace SPCServiceHost
{
  using System;
  using System.ServiceModel.Web;
  using System.Threading;

  class Program
  {
    static void Main()
    {
      WebServiceHost host = new WebServiceHost(typeof(SPCAnalysisWeb.SPCService), new Uri("http://127.0.0.1:8080/SPCService.svc"));
      host.Open();
      Console.WriteLine("SPCService listening at " + host.BaseAddresses[0]);
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
