// Namespaces that files of this part name in using lines and that hold nothing this part uses.
namespace Guid_Hallgeneral
{
}

namespace Guid_Login
{
}

namespace Iceboot
{
}

namespace Eldeto.Common.TrList
{
}

namespace Eldeto.LegalCommon
{
}

namespace Eldeto.Framework.Utility.Game
{
}
