/*
 * Holds the system name passed to FactoryDados when no other connection name is given.
 */
namespace IXTEREN.Cartao.DAL
{
    internal class Ambiente
    {
        public const string SISTEMA_BPO = "BPOCARTAO";
    }
}
