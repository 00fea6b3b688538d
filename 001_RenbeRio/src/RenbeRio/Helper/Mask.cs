/*
 * Holds a set of flag values of an enum-like struct as one int. It converts each value with
 * ToInt32 and changes the bits through HelperFlag. Set overwrites the whole value, while Add and
 * Remove change only the given bits.
 */
using System;

namespace RenbeRio.Helper
{
    /// <summary>
    /// Mask 镜像
    /// </summary>
    /// <typeparam name="TMask"></typeparam>
    public class Mask<TMask> where TMask : struct,IConvertible
    {
        private int mValue;

        public Mask()
        {
        }

        public void Set(TMask mask)
        {
            mValue = mask.ToInt32(null);
        }

        public void Reset()
        {
            HelperFlag.flag_reset(ref mValue);
        }

        public void Add(TMask mask)
        {
            HelperFlag.flag_add(ref mValue, mask.ToInt32(null));
        }

        public void Remove(TMask mask)
        {
            HelperFlag.flag_remove(ref mValue, mask.ToInt32(null));
        }

        /// <summary>
        /// Each mask passes if it shares any bit with the stored value; with no arguments the
        /// result is true.
        /// </summary>
        public bool ContainAll(params TMask[] masks)
        {
            foreach (var mask in masks)
            {
                if(HelperFlag.flag_contain(mValue,mask.ToInt32(null)))
                    continue;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false at the first mask that shares a bit with the stored value; with no
        /// arguments the result is true.
        /// </summary>
        public bool ContainNone(params TMask[] masks)
        {

            foreach (var mask in masks)
            {
                if (HelperFlag.flag_contain(mValue, mask.ToInt32(null)))
                    return false;
            }
            return true;
        }
    }
}
