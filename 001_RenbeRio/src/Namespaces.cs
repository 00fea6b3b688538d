// Namespaces that files of this part name in using lines and that hold nothing this part uses.
namespace RenbeRio.Attribute
{
}

namespace RenbeRio.Collections
{
}

namespace RenbeRio.Components
{
}

namespace RenbeRio.Config
{
}

namespace RenbeRio.Controller
{
}

namespace RenbeRio.Csv
{
}

namespace RenbeRio.Encode
{
}

namespace RenbeRio.Event
{
}

namespace RenbeRio.Framework.SkinSystem
{
}

namespace RenbeRio.Interface
{
}

namespace RenbeRio.Model
{
}

namespace RenbeRio.Net
{
}

namespace RenbeRio.Progress
{
}

namespace RenbeRio.Properties
{
}

namespace RenbeRio.ReConnect
{
}

namespace RenbeRio.Res
{
}

namespace RenbeRio.Service
{
}

namespace RenbeRio.Sound
{
}

namespace RenbeRio.SuperGold
{
}

namespace RenbeRio.Tool
{
}

namespace RenbeRio.Tools
{
}

namespace RenbeRio.UI.Panel
{
}

namespace RenbeRio.Utility
{
}

namespace Eldeto.Zeus
{
}

namespace Eldeto.Common.Network.Controllers
{
}

namespace Eldeto.Common.Setting
{
}

namespace Eldeto.Common.TF
{
}

namespace BuryingPoint.Util
{
}

namespace Com.Proto
{
}

namespace DataModule
{
}

namespace Framework.Foundation.Interface
{
}

namespace GameComponent.Common
{
}

namespace Ghost.Utils
{
}

namespace Helper
{
}

namespace JYMobileFramework
{
}

namespace Message
{
}

namespace SPG.PartUrl
{
}

namespace SUNLOGIC
{
}

namespace UI.Common
{
}

namespace Vip
{
}

namespace Spine.Unity
{
}

namespace Mobcast.Coffee.Tools
{
}

namespace LuaInterface
{
}

namespace UnityEngine.Assertions
{
}

namespace UnityEngine.Rendering
{
}

namespace UnityEngine.UI.Extensions
{
}
