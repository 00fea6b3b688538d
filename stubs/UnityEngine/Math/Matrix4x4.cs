// Stand-in for the Unity engine: UnityEngine.Matrix4x4, a 4x4 transformation matrix value.
using System;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        // Row-major storage: m[row * 4 + column].
        private float[] m_Values;

        private float[] Values
        {
            get
            {
                if (m_Values == null)
                {
                    m_Values = new float[16];
                }
                return m_Values;
            }
        }

        internal float this[int row, int column]
        {
            // On a default matrix with no array, any indices give 0 here, even out-of-range ones;
            // Unity throws IndexOutOfRangeException for an index outside its 16 elements.
            get { return m_Values == null ? 0f : m_Values[row * 4 + column]; }
            set
            {
                float[] copy = (float[])Values.Clone();
                copy[row * 4 + column] = value;
                m_Values = copy;
            }
        }

        internal static Matrix4x4 zero
        {
            get { return new Matrix4x4 { m_Values = new float[16] }; }
        }

        internal static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 right = q * new Vector3(s.x, 0f, 0f);
            Vector3 up = q * new Vector3(0f, s.y, 0f);
            Vector3 forward = q * new Vector3(0f, 0f, s.z);
            Matrix4x4 m = zero;
            float[] v = m.m_Values;
            v[0] = right.x; v[1] = up.x; v[2] = forward.x; v[3] = pos.x;
            v[4] = right.y; v[5] = up.y; v[6] = forward.y; v[7] = pos.y;
            v[8] = right.z; v[9] = up.z; v[10] = forward.z; v[11] = pos.z;
            v[15] = 1f;
            return m;
        }

        internal static Matrix4x4 Multiply(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            Matrix4x4 result = zero;
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++)
                    {
                        sum += lhs[r, k] * rhs[k, c];
                    }
                    result.m_Values[r * 4 + c] = sum;
                }
            }
            return result;
        }

        public Vector3 MultiplyPoint3x4(Vector3 point)
        {
            return new Vector3(
                this[0, 0] * point.x + this[0, 1] * point.y + this[0, 2] * point.z + this[0, 3],
                this[1, 0] * point.x + this[1, 1] * point.y + this[1, 2] * point.z + this[1, 3],
                this[2, 0] * point.x + this[2, 1] * point.y + this[2, 2] * point.z + this[2, 3]);
        }

        // Gauss-Jordan inverse; a singular matrix gives zero.
        internal Matrix4x4 inverse
        {
            get
            {
                double[,] a = new double[4, 8];
                for (int r = 0; r < 4; r++)
                {
                    for (int c = 0; c < 4; c++)
                    {
                        a[r, c] = this[r, c];
                    }
                    a[r, r + 4] = 1.0;
                }
                for (int col = 0; col < 4; col++)
                {
                    int pivot = col;
                    for (int r = col + 1; r < 4; r++)
                    {
                        if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col]))
                        {
                            pivot = r;
                        }
                    }
                    if (Math.Abs(a[pivot, col]) < 1e-12)
                    {
                        return zero;
                    }
                    for (int c = 0; c < 8; c++)
                    {
                        double t = a[col, c];
                        a[col, c] = a[pivot, c];
                        a[pivot, c] = t;
                    }
                    double div = a[col, col];
                    for (int c = 0; c < 8; c++)
                    {
                        a[col, c] /= div;
                    }
                    for (int r = 0; r < 4; r++)
                    {
                        if (r == col)
                        {
                            continue;
                        }
                        double f = a[r, col];
                        for (int c = 0; c < 8; c++)
                        {
                            a[r, c] -= f * a[col, c];
                        }
                    }
                }
                Matrix4x4 result = zero;
                for (int r = 0; r < 4; r++)
                {
                    for (int c = 0; c < 4; c++)
                    {
                        result.m_Values[r * 4 + c] = (float)a[r, c + 4];
                    }
                }
                return result;
            }
        }
    }
}
