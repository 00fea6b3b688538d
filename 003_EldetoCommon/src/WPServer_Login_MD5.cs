/*
 * Builds the login request that carries a password hash instead of the plain password. The
 * constructor folds the caller's options into the type bits, fills the fixed text buffers and
 * reads the device's machine number. packMsgBody then writes the five fields in the order _SIZE
 * counts them, and unpackMsgBody reads them back in that same order, so the two lists and _SIZE
 * must change together.
 */
using System;
using System.Text;
using UnityEngine;

namespace Eldeto.Common
{
    /// <summary>
    /// 以密码的 MD5 登录: 与 WPServer_Login 同一布局，登录类型带 MD5 位，密码字段直接放 MD5
    /// </summary>
    public class WPServer_Login_MD5 : BasePacker
    {
        /// <summary>
        /// 2 (type) + 33 (password md5) + 49 (name) + 16 (bind code) + 65 (machine number) = 165 bytes.
        /// </summary>
        public const int _SIZE = 165;

        protected const ushort LOGIN_TYPE_VISITOR = 64;
        protected const ushort LOGIN_TYPE_CLIENTIP = 128;
        protected const ushort LOGIN_TYPE_MB_CK_CODE = 1024;
        protected const ushort LOGIN_TYPE_MD5 = 16;
        protected const ushort LOGIN_TYPE_IOS = 16384;

        public ushort wLoginType;
        protected byte[] psw = new byte[33];
        protected byte[] name = new byte[49];
        protected byte[] szBindCode = new byte[16];
        protected byte[] szMachineNumber = new byte[65];

        public WPServer_Login_MD5()
        {
        }

        public WPServer_Login_MD5(string name, string pswMd5, bool isVisitor, string bindcode, bool MBCKCode)
        {
            // The client-IP and MD5 bits are always set (128 | 16 = 144). A visitor adds 64 and
            // the check-code flag adds 1024, so a visitor with the flag sends 1232.
            wLoginType = (ushort)(LOGIN_TYPE_CLIENTIP | LOGIN_TYPE_MD5
                | (isVisitor ? LOGIN_TYPE_VISITOR : 0)
                | (MBCKCode ? LOGIN_TYPE_MB_CK_CODE : 0));
            // On iPhone the 16384 bit is added on top, so 144 becomes 16528.
            if (Pub.RUNTIME_PLATFORM == RuntimePlatform.IPhonePlayer)
            {
                wLoginType |= LOGIN_TYPE_IOS;
            }
            // A null name or hash is treated as an empty string before it is copied into its
            // buffer.
            Name = name ?? "";
            Password = pswMd5 ?? "";

            // Encoding.ASCII turns any non-ASCII character into '?'. At most 16 bytes are copied,
            // so a 20-character code keeps only its first 16, and a 16-character code fills the
            // buffer completely.
            byte[] bindBytes = Encoding.ASCII.GetBytes(bindcode ?? "");
            Array.Copy(bindBytes, szBindCode, bindBytes.Length < 16 ? bindBytes.Length : 16);

            // The security helper fills a signed buffer, so each value is cast to byte one at a
            // time. The cast keeps the bit pattern, so -1 is sent as 255.
            sbyte[] machineNum = new sbyte[65];
            CSecurity.GetMachineNum(machineNum, Pub.DEVICE_NUMBER);
            for (int i = 0; i < 65; ++i)
            {
                szMachineNumber[i] = (byte)machineNum[i];
            }
        }

        public string Name
        {
            get { return Utils.Utf8BytesToUtf8String(name); }
            set { Utils.ArrayCopy(value, name); }
        }

        public string Password
        {
            get { return Utils.Utf8BytesToUtf8String(psw); }
            set { Utils.ArrayCopy(value, psw); }
        }

        protected override void packMsgBody()
        {
            packField(wLoginType);
            packField(psw);
            packField(name);
            packField(szBindCode);
            packField(szMachineNumber);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref wLoginType);
            unpackField(psw);
            unpackField(name);
            unpackField(szBindCode);
            unpackField(szMachineNumber);
        }

        public override string ToString()
        {
            // The password is masked so that logs never show the hash.
            return string.Format("{0}: loginType={1}, name={2}, pwd=***", base.ToString(), wLoginType, Name);
        }
    }
}
