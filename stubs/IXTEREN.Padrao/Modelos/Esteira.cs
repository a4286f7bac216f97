// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: the file of a
// workflow model (esteira) as exported and imported between environments.
using System;
using System.Collections.Generic;

namespace IXTEREN.Padrao.Modelos.Esteira
{
    /// <summary>
    /// O arquivo: de onde e quando veio, e o modelo.
    /// </summary>
    [Serializable]
    public class EsteiraModeloArquivo
    {
        public int? Versao { get; set; }
        public string Produto { get; set; }
        public DateTime GeradoEm { get; set; }
        public string AmbienteOrigem { get; set; }
        public EsteiraModelo Modelo { get; set; }
    }

    /// <summary>
    /// A esteira: código de origem, nome e atividades.
    /// </summary>
    [Serializable]
    public class EsteiraModelo
    {
        public int? CodigoOrigem { get; set; }
        public string Nome { get; set; }
        public List<EsteiraAtividadeArquivo> Atividades { get; set; }
    }

    /// <summary>
    /// Uma atividade, com processos e ações em seus códigos de arquivo.
    /// </summary>
    [Serializable]
    public class EsteiraAtividadeArquivo
    {
        public int NumeroAtividade { get; set; }
        public string Descricao { get; set; }
        public string DescricaoExterna { get; set; }
        public bool OcultaUsuarioExterno { get; set; }
        public int Fase { get; set; }
        public string Processo { get; set; }
        public string Acao { get; set; }
        public string SituacaoApr { get; set; }
        public string AtividadeApr { get; set; }
        public string AtividadeAprf { get; set; }
        public string SituacaoPen { get; set; }
        public string AtividadePen { get; set; }
        public string AcaoPen { get; set; }
        public string SituacaoRep { get; set; }
        public string AtividadeRep { get; set; }
        public string AcaoRep { get; set; }
        public bool ValidaFase { get; set; }
        public bool ValidaAlcada { get; set; }
        public bool PermiteAprovacaoConsecutiva { get; set; }
        public bool PermiteRetornoFluxo { get; set; }
        public bool PermiteProcessamentoEmLote { get; set; }
        public string HoraMaximaAprovacao { get; set; }
        public string ScriptAprovacao { get; set; }
    }
}
