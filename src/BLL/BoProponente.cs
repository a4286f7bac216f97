/*
 * Turns proponente fields into a DML.Cliente and inserts it, or reads one back by code, through
 * DispatcherProponente. Before the insert, the name is upper-cased and the benefit number is
 * passed through Caracter.ManterCaracteresASCII.
 */
using System;

using IXTEREN.Cartao.DAL;
using IXTEREN.Util;

namespace IXTEREN.Cartao.BLL
{
    public class BoProponente
    {
        /// <summary>
        /// A null pNomeCliente throws on ToUpper before any dispatcher call. The int returned is
        /// the dispatcher's result, unchanged and without a positive-code check.
        /// </summary>
        public int IncluirProponente(int pCodigoCliente, string pNomeCliente, string pCPF, DateTime pDataNascimento, String pNumeroBeneficio, String pEmail, DML.Telefones pTelefones, string pLoginCadastro)
        {
            DispatcherProponente _dispatcher = new DispatcherProponente();
            DML.Cliente _proponente = new DML.Cliente();

            _proponente.CodigoCliente = pCodigoCliente;
            _proponente.DadosCliente.NomeCliente = pNomeCliente.ToUpper();
            _proponente.DadosCliente.CPF = pCPF;
            _proponente.DadosCliente.DataNascimento = pDataNascimento;
            _proponente.DadosCliente.DadosEmpresa.NumeroBeneficio = Caracter.ManterCaracteresASCII(pNumeroBeneficio);
            _proponente.DadosCliente.Email = pEmail;
            _proponente.DadosCliente.DadosCadastro.UsuarioInclusao = pLoginCadastro;
            _proponente.DadosCliente.Telefones = pTelefones;
            return _dispatcher.IncluirProponente(_proponente);
        }

        public DML.Cliente ConsultarProponente_Codigo(int pCodigoProponente)
        {
            DispatcherProponente _dispatcher = new DispatcherProponente();

            return _dispatcher.ConsultarProponente_Codigo(pCodigoProponente);
        }
    }
}
