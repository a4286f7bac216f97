/*
 * Records a lock on a proposal: the proposal number, CPF, the user and activity involved, and when
 * it was set. PropostaBloqueios lists these and can be built from an existing list.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    public class PropostaBloqueio
    {
        public int NumeroProposta { get; set; }

        public string CPF { get; set; }

        /// <summary>
        /// Login do Usuário da Atividade da Proposta
        /// </summary>
        public string LoginUsuario { get; set; }

        public DateTime DataBloqueio { get; set; }

        public int NumeroAtividade { get; set; }

        public string DescricaoAtividade { get; set; }
    }

    public class PropostaBloqueios : List<PropostaBloqueio>
    {
        public PropostaBloqueios() { }
        public PropostaBloqueios(List<PropostaBloqueio> pList) : base(pList) { }
    }
}
