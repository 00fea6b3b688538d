using System.IO;                            //Stream, MemoryStream
using System.Runtime.InteropServices;		//Marshal
using Pub;              //msg id

namespace Eldeto.Common
{
}
