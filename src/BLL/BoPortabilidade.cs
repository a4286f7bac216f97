using System.Linq;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Business rules for portability contracts; every data access goes through a new
    /// DispatcherPortabilidade per call.
    /// </summary>
    public class BoPortabilidade
    {
        public const string MsgContratoOutroCliente =
            "O contrato informado pertence a outro cliente e não pode ser vinculado a esta proposta!";

        public const string MsgCpfClienteNaoInformado =
            "CPF do cliente não informado. Não é possível vincular o contrato.";

        public Portabilidades ConsultarPortabilidades(LayoutConsignacao pLayoutConsignacao, string pCPF)
        {
            var dsp = new DispatcherPortabilidade();

            return dsp.ConsultarPortabilidades(pLayoutConsignacao, pCPF);
        }

        /// <summary>
        /// Busca os contratos de portabilidade pelo número do contrato (pode retornar mais de um cliente)
        /// </summary>
        public Portabilidades ConsultarPortabilidadesPorContrato(string pNumeroContrato)
        {
            // Blank or whitespace numbers skip the lookup and return null, which the ownership
            // check treats as "no contract found" and accepts.
            if (string.IsNullOrWhiteSpace(pNumeroContrato))
            {
                return null;
            }

            var dsp = new DispatcherPortabilidade();
            // Trimmed so padded input matches the stored contract number.
            return dsp.ConsultarPortabilidadesPorContrato(pNumeroContrato.Trim());
        }

        /// <summary>
        /// Substitui todos os registros de portabilidade pela lista informada
        /// </summary>
        public void SubstituirPortabilidades(Portabilidades pPortabilidades)
        {
            // Refuses an empty load, since a replace-all with nothing would leave no portability
            // records.
            if (pPortabilidades == null || pPortabilidades.Count == 0)
            {
                throw new System.ArgumentException("Nenhum registro foi informado para a carga de portabilidade.", nameof(pPortabilidades));
            }

            var dsp = new DispatcherPortabilidade();
            dsp.SubstituirPortabilidades(pPortabilidades);
        }

        /// <summary>
        /// Valida se o contrato informado pertence ao CPF do cliente da proposta.
        /// Retorna null quando for válido/desconhecido; mensagem de erro quando divergente.
        /// </summary>
        public string ValidarContratoDoCliente(string pNumeroContrato, string pCPFCliente)
        {
            var contratosDoNumero = ConsultarPortabilidadesPorContrato(pNumeroContrato);

            return MensagemSeContratoDeOutroCliente(contratosDoNumero, pCPFCliente);
        }

        /// <summary>
        /// Regra pura: se o número existe na base, o CPF do cliente deve estar entre os clientes ligados a tal contrato.
        /// </summary>
        public static string MensagemSeContratoDeOutroCliente(Portabilidades pContratosDoNumero, string pCPFCliente)
        {
            // A number unknown to the base is accepted: only contracts already on file are checked
            // against the client.
            if (pContratosDoNumero == null || pContratosDoNumero.Count == 0)
            {
                return null;
            }

            var cpfAtual = NormalizarCpf(pCPFCliente);
            // Checked after the existence test, so a missing client CPF only blocks when the
            // contract exists.
            if (string.IsNullOrEmpty(cpfAtual))
            {
                return MsgCpfClienteNaoInformado;
            }

            // Both sides are normalized, so "123.456.789-01" and "12345678901" compare equal; any
            // one matching client is enough.
            var jaVinculado = pContratosDoNumero.Any(c => NormalizarCpf(c.CPF) == cpfAtual);

            return jaVinculado ? null : MsgContratoOutroCliente;
        }

        public static string NormalizarCpf(string pCPF)
        {
            if (string.IsNullOrWhiteSpace(pCPF))
            {
                return string.Empty;
            }

            // Keeps digits only, dropping dots, dashes and spaces; no length or check-digit
            // validation is done here.
            return new string(pCPF.Where(char.IsDigit).ToArray());
        }
    }
}
