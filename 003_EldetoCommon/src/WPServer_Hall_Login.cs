/*
 * Builds the hall login request from user ids, name, password digest, serial bytes and client
 * data, and reads the hall's reply code with its failure text. Strings are held in fixed UTF-8
 * byte buffers that the property setters fill from index 0. packMsgBody writes the fields in
 * declaration order to a 118-byte body.
 */
using System;
using System.Collections.Generic;


namespace Eldeto.Common
{
    public class WPServer_HallLogin : BasePacker
    {
        /// <summary>
        /// 4+4+4+49+33+1+16+1+2+4 = 118 bytes, the packed width of the ten fields.
        /// </summary>
        public const int _SIZE = 4 + 4+ 4+ 49 + 33+ 1 + 16 + 1 + 2 + 4;

        public uint _userID;
        public uint serverID;
        public uint userID;

        public byte[] name = new byte[49];
        public string Name {
            get { return Utils.Utf8BytesToUtf8String(name); }
            // Array.CopyTo throws if the encoded name is longer than the 49-byte buffer.
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(name, 0); }
        }

        public byte[] psw = new byte[33];
        public string Password
        {
            get { return Utils.Utf8BytesToUtf8String(psw); }
            // Lowercases the plain text before digesting it with MD5Helper. PasswordMd5 instead
            // stores an already computed digest string unchanged in the same psw buffer.
            set { Utils.Utf8StringToUtf8Bytes(MD5Helper.GetMD5Str(value.ToLower())).CopyTo(psw, 0); }
        }
        public string PasswordMd5
        {
            get { return Utils.Utf8BytesToUtf8String(psw); }
            set { Utils.Utf8StringToUtf8Bytes(value).CopyTo(psw, 0); }
        }

        public byte userLogo;
        public byte[] bySerialNumberJY = new byte[16];
        public byte[] SerialNumberJY
        {
            // Write-only; the given array must fit in the 16-byte buffer, or CopyTo throws.
            set { value.CopyTo(bySerialNumberJY, 0); }
        }
        public byte byClientVer;

        public ushort wSort;
        public uint dwRight;

        protected override void packMsgBody()
        {
            packField(_userID);
            packField(serverID);
            packField(userID);
            packField(name);
            packField(psw);
            packField(userLogo);
            packField(bySerialNumberJY);
            packField(byClientVer);

            packField(wSort);
            packField(dwRight);
        }

        public override string ToString()
        {
            // The password is printed as a fixed mask and is never read from psw.
            return string.Format("{0}: {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}",
                base.ToString(), _userID, serverID, userID, Name, "******", userLogo, Utils.BytesToString(bySerialNumberJY), byClientVer, wSort, dwRight);
        }
    }

    public class WPServer_HallLogin_Ret : BasePacker
    {
        public enum _RES
        {
            eFail = -1,
            eSuccess = 0,
            eFailFull = 1,
            eFailAlarm = 2,
        }

        /// <summary>
        /// A four-byte result code followed by the 128-byte failure text.
        /// </summary>
        public const int _SIZE = 4 + 128;

        public int iRes;

        public _RES Result
        {
            // Codes outside _RES still cast, and they print as their number.
            get { return (_RES)iRes; }
        }
        public bool Success
        {
            get { return iRes == ((int)_RES.eSuccess); }
        }
        private byte[] szFailInfo = new byte[128];
        public string FailInfo {
            get { return Utils.Utf8BytesToUtf8String(szFailInfo); }
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iRes);
            unpackField(szFailInfo);
        }
        public override string ToString()
        {
            return string.Format("{0}: {1}({2}), {3}", base.ToString(), iRes, Result, Success ? "SUCCESS" : FailInfo);
        }
    }

    public class WPServer_HallLock : BasePacker
    {
        public int iServerId;
    }
}
