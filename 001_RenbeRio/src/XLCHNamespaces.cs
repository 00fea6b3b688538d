// Namespaces the XLCH mahjong files import without using any type from them.
namespace Eldeto.Game.Others { }
namespace Eldeto.Game.Common { }
namespace Eldeto.Game.MaJiang.Card { }
namespace Eldeto.Game.MaJiang.Client { }
namespace Eldeto.Game.MaJiang.UI { }
namespace Eldeto.Common.XLCH { }
namespace Eldeto.Common.Utility { }
namespace Eldeto.Common.Tools { }
namespace Eldeto.Common.Net.Event { }
namespace Vip { }
namespace RenbeRio.Tool { }
namespace RenbeRio.Net.JY { }
namespace RenbeRio.Net.Package { }
