using System.IO;                            //Stream, MemoryStream
using System.Runtime.InteropServices;		//Marshal
using static Eldeto.Common.Pub;              //msg id

namespace Eldeto.Common
{
}
