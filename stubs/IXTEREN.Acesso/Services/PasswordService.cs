// Stand-in for the maker's access library IXTEREN.Acesso, a sign-in service that can't be had:
// the generator of the passwords it gives new users.
using System.Security.Cryptography;

namespace IXTEREN.Acesso.Services
{
    public static class PasswordService
    {
        private const string CARACTERES = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789@#$%&*!?";

        /// <summary>
        /// A random password of pTamanho characters drawn with a cryptographic generator.
        /// </summary>
        public static string Generate(int pTamanho)
        {
            return RandomNumberGenerator.GetString(CARACTERES, pTamanho);
        }
    }
}
