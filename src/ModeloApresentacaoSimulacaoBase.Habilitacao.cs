namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public abstract partial class ModeloApresentacaoSimulacaoBase
{
    /// <summary>
    /// Power commands go to the flow controller only where the screen drives it by power and the
    /// selected product has a main flow controller; so the positional screen, whose power command
    /// throws, never sends one.
    /// </summary>
    protected bool ComponenteFluxoEletronicoHabilitado =>
        SuportaPotencia && ProdutoSelecionado?.IdentidadeControladorFluxoPrincipal is not null;

    private void OnNovaDoseTeoricaChanged()
    {
        // Accepts a dose above 0; null or 0 disables the set button.
        HabilitaDefinirValor = NovaDoseTeorica is > 0;
    }

    private void OnNovaVazaoMaximaChanged()
    {
        // Null disables the set button; 0 (no limit) is accepted, any other maximum must not be
        // below the product's minimum.
        HabilitaDefinirVazaoMaxima = NovaVazaoMaxima is 0 ||
                                     NovaVazaoMaxima > 0 && (ProdutoSelecionado is null || NovaVazaoMaxima >= ProdutoSelecionado.VazaoMinima);
    }

    private void OnNovaVazaoMinimaChanged()
    {
        // Null or negative disables the set button; the minimum must not be above the product's
        // maximum, unless that is 0 (no limit).
        HabilitaDefinirVazaoMinima = NovaVazaoMinima >= 0 &&
                                     (ProdutoSelecionado is null || ProdutoSelecionado.VazaoMaxima <= 0 || NovaVazaoMinima <= ProdutoSelecionado.VazaoMaxima);
    }
}
