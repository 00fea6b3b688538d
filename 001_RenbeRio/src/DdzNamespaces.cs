// Namespaces the dou-di-zhu and gd files import without using any type from them.
namespace protocol { }
namespace protocol.ddz { }
namespace Eldeto.DDZ.Internal { }
namespace Com.Google.Protobuf { }
namespace RenbeRio.Pool { }
namespace RenbeRio.Interface { }
namespace RenbeRio.Common { }
namespace LuaInterface { }
