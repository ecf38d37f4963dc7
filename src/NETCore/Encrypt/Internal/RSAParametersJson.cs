/*
 * Holds the eight RSAParameters members as same-named string fields in a plain serializable
 * object.
 */
using System;

namespace NETCore.Encrypt.Internal
{
    /// <summary>
    /// RSAParameters对象（中间实体类）
    /// </summary>
    [Serializable]
    class RSAParametersJson
    {
        public string Modulus;
        public string Exponent;
        public string P;
        public string Q;
        public string DP;
        public string DQ;
        public string InverseQ;
        public string D;
    }
}
