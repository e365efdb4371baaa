using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;

namespace Host
{
    /// <summary>
    /// Operations named in Chinese (盘点保存1, 新增餐饮商品, …) have non-ASCII SOAP actions. The client sends the
    /// SOAPAction header in UTF-8 and Mono's listener reads header bytes as ISO-8859-1, so no operation's action
    /// matches; this selector matches the action as sent, or else as those bytes read in UTF-8 (and puts that
    /// action back on the message).
    /// </summary>
    public class Utf8ActionBehavior : IEndpointBehavior, IDispatchOperationSelector
    {
        private DispatchRuntime runtime;

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            runtime = endpointDispatcher.DispatchRuntime;
            runtime.OperationSelector = this;
            endpointDispatcher.ContractFilter = new MatchAllMessageFilter();
        }

        public string SelectOperation(ref Message message)
        {
            string action = message.Headers.Action;
            DispatchOperation operation = runtime.Operations.FirstOrDefault(o => o.Action == action);
            if (operation == null && action != null && action.All(c => c < 256))
            {
                string utf8 = Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(action));
                operation = runtime.Operations.FirstOrDefault(o => o.Action == utf8);
                if (operation != null)
                {
                    message.Headers.Action = utf8;
                }
            }
            return operation == null ? "" : operation.Name;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
