/*
 * Holds one bank account record: account type, bank, branch, account number with its check digit,
 * and the holder's name and CNPJ.
 */
using IXTEREN.Util.DML;
using System;

namespace IXTEREN.Cartao.DML
{
    public class Conta
    {
        public TipoContaBancaria TipoConta { get; set; }
        public String Banco { get; set; }
        public String Agencia { get; set; }
        public String ContaCorrente { get; set; }
        public String DVContaCorrente { get; set; }
        public String NomeConta { get; set; }
        public String CNPJConta { get; set; }
    }
}
