/*
 * Declares how a price factor is looked up and stored by table id, base date, term and rate.
 */
using IXTEREN.Cartao.DML;
using System;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherFatorPrice
    {
        FatorPrice ConsultarFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa);
        void IncluirFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa, double pFator);
    }
}
