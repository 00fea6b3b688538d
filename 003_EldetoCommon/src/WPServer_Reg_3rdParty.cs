/*
 * Registration request for a third-party login, made of ten fields. packMsgBody writes them in a
 * fixed order, and unpackMsgBody reads them back in the same order. The seven text fields are
 * fixed buffers of 49, 33, 16, 65, 49, 49 and 49 bytes, 310 in total, which leaves 6 of the 316
 * bytes for the login type and the two flags. The constructor copies each argument through its
 * setter, so every text value is cleared, converted to UTF-8 and cut to one byte less than its
 * buffer.
 */
namespace Eldeto.Common
{
    public class WPServer_Reg_3rdParty : BasePacker
    {
        public const int _SIZE = 316;

        public EM_LoginType3rd loginType3rd;
        private byte[] _name = new byte[49];
        private byte[] _psw = new byte[33];
        /// <summary>
        /// Sits between the password and the bind code on the wire, so moving it in only one of the
        /// two methods shifts every later field.
        /// </summary>
        public bool arg3;
        private byte[] _bindcode = new byte[16];
        private byte[] _machineNumber = new byte[65];
        private byte[] _commonInput = new byte[49];
        private byte[] _specialInput = new byte[49];
        private byte[] _proxyInput = new byte[49];
        /// <summary>
        /// The last field on the wire, coming after the proxy input.
        /// </summary>
        public bool arg9;

        public WPServer_Reg_3rdParty()
        {
        }

        public WPServer_Reg_3rdParty(EM_LoginType3rd loginType3rd, string name, string psw, bool arg3, string bindcode, string machineNumber, string commonInput, string specialInput, string proxyInput, bool arg9)
        {
            this.loginType3rd = loginType3rd;
            this.name = name;
            this.psw = psw;
            this.arg3 = arg3;
            this.bindcode = bindcode;
            this.machineNumber = machineNumber;
            this.commonInput = commonInput;
            this.specialInput = specialInput;
            this.proxyInput = proxyInput;
            this.arg9 = arg9;
        }

        public string name
        {
            get { return Utils.Utf8BytesToUtf8String(_name); }
            set
            {
                // Clearing first means a shorter name leaves no trailing bytes of an earlier one.
                // At most 48 bytes are copied, so a 60-byte UTF-8 name keeps its first 48, and
                // null becomes empty.
                System.Array.Clear(_name, 0, _name.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _name, data.Length < _name.Length - 1 ? data.Length : _name.Length - 1);
            }
        }

        public string psw
        {
            get { return Utils.Utf8BytesToUtf8String(_psw); }
            set
            {
                // Up to 32 bytes fit, which leaves the 33rd byte as zero.
                System.Array.Clear(_psw, 0, _psw.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _psw, data.Length < _psw.Length - 1 ? data.Length : _psw.Length - 1);
            }
        }

        public string bindcode
        {
            get { return Utils.Utf8BytesToUtf8String(_bindcode); }
            set
            {
                // The bind code keeps at most 15 of its 16 bytes.
                System.Array.Clear(_bindcode, 0, _bindcode.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _bindcode, data.Length < _bindcode.Length - 1 ? data.Length : _bindcode.Length - 1);
            }
        }

        public string machineNumber
        {
            get { return Utils.Utf8BytesToUtf8String(_machineNumber); }
            set
            {
                // Unlike in the MD5 login, the machine number here comes from the caller as a
                // string and keeps at most 64 bytes.
                System.Array.Clear(_machineNumber, 0, _machineNumber.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _machineNumber, data.Length < _machineNumber.Length - 1 ? data.Length : _machineNumber.Length - 1);
            }
        }

        public string commonInput
        {
            get { return Utils.Utf8BytesToUtf8String(_commonInput); }
            set
            {
                // The three input buffers each hold up to 48 bytes, and each is packed in turn
                // after the machine number.
                System.Array.Clear(_commonInput, 0, _commonInput.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _commonInput, data.Length < _commonInput.Length - 1 ? data.Length : _commonInput.Length - 1);
            }
        }

        public string specialInput
        {
            get { return Utils.Utf8BytesToUtf8String(_specialInput); }
            set
            {
                System.Array.Clear(_specialInput, 0, _specialInput.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _specialInput, data.Length < _specialInput.Length - 1 ? data.Length : _specialInput.Length - 1);
            }
        }

        public string proxyInput
        {
            get { return Utils.Utf8BytesToUtf8String(_proxyInput); }
            set
            {
                System.Array.Clear(_proxyInput, 0, _proxyInput.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _proxyInput, data.Length < _proxyInput.Length - 1 ? data.Length : _proxyInput.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            // This order is the wire layout; unpackMsgBody must read the same ten fields in the
            // same sequence.
            packField(loginType3rd);
            packField(_name);
            packField(_psw);
            packField(arg3);
            packField(_bindcode);
            packField(_machineNumber);
            packField(_commonInput);
            packField(_specialInput);
            packField(_proxyInput);
            packField(arg9);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref loginType3rd);
            unpackField(_name);
            unpackField(_psw);
            unpackField(ref arg3);
            unpackField(_bindcode);
            unpackField(_machineNumber);
            unpackField(_commonInput);
            unpackField(_specialInput);
            unpackField(_proxyInput);
            unpackField(ref arg9);
        }
    }
}
