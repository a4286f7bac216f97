/*
 * Declares how a benefit lookup's JSON is recorded by login and CPF, and how it is read back by
 * CPF.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherBeneficioINSS
    {
        void IncluirConsultaBeneficioINSS(string pLoginUsuario, string pCPF, string pJSONConsulta);

        BeneficioINSS ConsultarBeneficioINSS(string pCPF);
    }
}
