using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Eventos;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

public partial class ControladorLiquidoProduto1Incremental
{
    /// <summary>
    /// A flow reading of this product's flow controller: the open sections share it by their width,
    /// the litres used since the previous reading are added to the consumption, and the flow
    /// controller and valves are brought to what the editable status asks for.
    /// </summary>
    private async Task EventoEletronica(StatusControladorFluxoIncrementalAlterado notification, CancellationToken cancellationToken)
    {
        if (controladorFluxoIncremental == null || Pausado || notification.IdentidadeComponente != DispositivoControlando.ComponenteTeorico1.IdentidadeComponente) return;

        float litrosPorMinuto = notification.StatusControladorFluxoIncremental.LitrosPorMinuto;
        DispositivoControlando dispositivo = (DispositivoControlando)DispositivoControlando;
        double larguraAberta = LarguraSecoess.Value;

        for (int i = 0; i < dispositivo.Secoes.Count; i++)
        {
            bool aberta = StatusControladorEditavel.Secoes[i].Status && larguraAberta > 0;
            SensoresSecaoEditavel[i].VazaoLpmP1 = aberta ? (float)(litrosPorMinuto * dispositivo.Secoes[i].Largura.Value / larguraAberta) : 0f;
        }

        lock (sync)
            ConsumidoP1 += litrosPorMinuto * (float)notification.Intervalo.TotalMinutes;

        controladorFluxoIncremental.Comando = new ComandoControladorFluxoIncremental(LpmTeoricoP1());
        await Bus.Send(new AlterarComandoControladorFluxoIncremental(DispositivoControlando.Identidade.IdentidadeDispositivo, controladorFluxoIncremental.Identidade, controladorFluxoIncremental.Comando), cancellationToken).NoSync();
        await AtualizarValvulaGeral().NoSync();
        await AtualizarValvulasSecao().NoSync();
    }
}
