// Stand-in for Anti-Cheat Toolkit's ObscuredInt: here the value is held as it is, with no encryption.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>An int that ACTk keeps encrypted in memory; here it simply holds the value.</summary>
    public struct ObscuredInt : System.IEquatable<ObscuredInt>
    {
        private int m_value;

        private ObscuredInt(int a_value)
        {
            m_value = a_value;
        }

        public static implicit operator ObscuredInt(int a_value)
        {
            return new ObscuredInt(a_value);
        }

        public static implicit operator int(ObscuredInt a_value)
        {
            return a_value.m_value;
        }

        public bool Equals(ObscuredInt a_other)
        {
            return m_value == a_other.m_value;
        }

        public override bool Equals(object a_other)
        {
            return a_other is ObscuredInt && Equals((ObscuredInt)a_other);
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }

        public override string ToString()
        {
            return m_value.ToString();
        }
    }
}
