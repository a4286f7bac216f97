// Stand-in for the maker's installation library IXTEREN.Clientes, which can't be had: which
// installation (client) runs, and the system's name, read from settings.
using System;

namespace IXTEREN.Clientes
{
    public class Sigla
    {
        /// <summary>
        /// Setting naming the installation, a member of Clientes; none when unset.
        /// </summary>
        public const string VARIAVEL_CLIENTE = "IXTEREN_CLIENTE";

        /// <summary>
        /// Setting naming the system shown to users.
        /// </summary>
        public const string VARIAVEL_NOME_SISTEMA = "IXTEREN_NOME_SISTEMA";

        public enum Clientes
        {
            Nenhum,
            Pinheiro,
            WelmeNia,
            RalreLin,
            MIDAZO,
            Nortanix,
            Alvonex,
            Norvalia,
            SelviTec,
            DorbeBex,
            ZalneVia,
            SolsaFen,
            Brivavia
        }

        public static Clientes Cliente
        {
            get
            {
                Clientes cliente;
                return Enum.TryParse(Environment.GetEnvironmentVariable(VARIAVEL_CLIENTE), out cliente) ? cliente : Clientes.Nenhum;
            }
        }

        public static string NomeSistema
        {
            get { return Environment.GetEnvironmentVariable(VARIAVEL_NOME_SISTEMA) ?? "Cartão"; }
        }
    }
}
