/*
 * Wraps one byte of flag bits. + and - add and subtract arithmetically with byte wraparound, treat
 * null as 0, and return a new instance.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 字节状态: 状态位按算术加减
    /// </summary>
    public class TByteState
    {
        public byte Value;

        public TByteState()
        {
        }

        public TByteState(byte state)
        {
            Value = state;
        }

        public bool Has(byte bits)
        {
            // True only if all the given bits are set; Has(0) is always true.
            return (Value & bits) == bits;
        }

        public static TByteState operator +(TByteState state, int bits)
        {
            // Arithmetic, not bitwise: 0x01 + 0x01 gives 0x02, and 0x00 - 0x01 wraps to 0xFF.
            return new TByteState((byte)((state == null ? 0 : state.Value) + bits));
        }

        public static TByteState operator -(TByteState state, int bits)
        {
            return new TByteState((byte)((state == null ? 0 : state.Value) - bits));
        }

        public static implicit operator byte(TByteState state)
        {
            return state == null ? (byte)0 : state.Value;
        }

        public override string ToString()
        {
            return string.Format("0x{0:X2}", Value);
        }
    }
}
