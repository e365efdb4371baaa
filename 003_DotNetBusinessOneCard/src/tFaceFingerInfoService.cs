using System;
using System.ServiceModel;

using DotNet.Utilities;
using DotNet.Business;

using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
	public partial class tFaceFingerInfoService : MarshalByRefObject, ItFaceFingerInfoService, ItFaceFingerInfoServiceAuto
	{
	}
}
