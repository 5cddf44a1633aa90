/*
 * Runs the spray simulation against incremental flow controllers, filling in the
 * controller-specific hooks of ModeloApresentacaoSimulacaoBase. OnRunStarting rejects any
 * controller type outside the incremental family and only then hands over to the base start.
 * CarregarDadosControladorEspecifico asks the bus for each product's primary incremental flow
 * controller and copies its setpoint limits into the product. Commands go out either as litres per
 * minute or as a power percentage, and status events return the filtered flow reading to the base
 * through RetornoEventoFluxoPrincipal.
 */
using System.Diagnostics;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Eventos;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Mathematics.Model.Dimensions;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;
public class ModeloApresentacaoSimulacaoIncremental : ModeloApresentacaoSimulacaoBase {


    public ModeloApresentacaoSimulacaoIncremental(Bus bus, MessageDialog messageDialog, SynchronizationContext synchronizationContext, NavigationController navigationController)
        : base(bus, messageDialog, synchronizationContext, navigationController) {
    }

    /// <summary>
    /// True because this class implements the power-percentage overload of
    /// EnviarComandoControladorFluxo.
    /// </summary>
    protected override bool SuportaPotencia => true;

    protected override Task OnRunStarting(ModeloControladorPulverizacao input) {
        // Only these three controller identities pass. Any other identity throws before
        // base.OnRunStarting runs.
        bool valido = input.Identidade is IdentidadeTipoControladorPulverizacao.COM_CONTROLE_VALVULA_PROPORCIONAL_SENSOR_FLUXO or IdentidadeTipoControladorPulverizacao.FLUIDO_A or IdentidadeTipoControladorPulverizacao.FLUIDO_B;

        if (!valido) {
            throw new InvalidOperationException("Informe um tipo de controlador incremental válido.");
        }

        return base.OnRunStarting(input);
    }

    protected override IDisposable RegistrarEventoControladorFluxo() {
        // The returned IDisposable holds the subscription to incremental status events.
        return this.Bus.RegisterEventHandler<StatusControladorFluxoIncrementalAlterado>(EventoStatusControladorFluxoIncrementalAlterado);
    }

    protected override async Task CarregarDadosControladorEspecifico() {

        foreach (SimulacaoProduto produto in Produtos) {
            // Products with no primary flow controller are skipped, so their setpoint limits are
            // left unchanged.
            if (produto.IdentidadeControladorFluxoPrincipal is null) {
                continue;
            }

            // The query uses the session device's identity and runs one product at a time,
            // awaiting each reply before moving to the next product.
            Result<ControladorFluxoIncremental, AvisosControladorFluxoIncremental> consultaControladorFluxoIncremental = await this.Bus.Send(new ObterControladorFluxoIncremental(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, produto.IdentidadeControladorFluxoPrincipal, true, true)).WithSync();

            // If the query fails, the warning is discarded and the product keeps its previous
            // values. On success, the controller's maximum and then minimum LPM setpoints are
            // passed to the product.
            if (consultaControladorFluxoIncremental.TryGetValue(out ControladorFluxoIncremental? controladorFluxoIncremental, out AvisosControladorFluxoIncremental aviso)) {
                produto.DefinirValoresEspecificoEletronica(controladorFluxoIncremental.Configuracao.LpmSetPointMax, controladorFluxoIncremental.Configuracao.LpmSetPointMin);
            }
        }
    }

    protected override async Task<bool> EnviarComandoControladorFluxo(IdentidadeComponente identidadeComponente, float litrosPorMinuto, bool parar = false) {

        // When parar is true, the parameterless command is sent and litrosPorMinuto is ignored.
        ComandoControladorFluxoIncremental comando = parar ? new ComandoControladorFluxoIncremental() : new ComandoControladorFluxoIncremental(litrosPorMinuto);

        // Commands address the controlled device's identity, not the session device that
        // CarregarDadosControladorEspecifico queries.
        AvisosControladorFluxoIncremental aviso = await this.Bus.Send(new AlterarComandoControladorFluxoIncremental(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo, identidadeComponente, comando)).WithSync();
        Debug.Print($"**** FLUXO: {identidadeComponente} | parar: {parar} | litrosPorMinuto: {litrosPorMinuto} | {aviso}");
        // Any warning other than Executado makes the method return false.
        return aviso == AvisosControladorFluxoIncremental.Executado;
    }

    protected override async Task<bool> EnviarComandoControladorFluxo(IdentidadeComponente identidadeComponente, Percent potencia, bool parar = false) {

        // There are three cases. If parar is set, the parameterless command is built. If the power
        // is nonzero, for example 40%, the power command is built. If the power is exactly 0%, the
        // command is built with true instead.
        ComandoControladorFluxoIncremental comando = parar
                ? new ComandoControladorFluxoIncremental()
                : potencia.Value != 0
                    ? new ComandoControladorFluxoIncremental(potencia)
                    : new ComandoControladorFluxoIncremental(true);

        AvisosControladorFluxoIncremental aviso = await this.Bus.Send(new AlterarComandoControladorFluxoIncremental(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo, identidadeComponente, comando)).WithSync();
        Debug.Print($"**** FLUXO POTENCIA: {identidadeComponente} | parar: {parar} | potencia: {potencia} | Aviso: {aviso} | Comando: {comando.TipoComando}");
        return aviso == AvisosControladorFluxoIncremental.Executado;
    }

    private Task EventoStatusControladorFluxoIncrementalAlterado(StatusControladorFluxoIncrementalAlterado notification, CancellationToken cancellationToken) {
        // Forwards the filtered LPM reading for the reporting component to the base. No
        // asynchronous work is done, so a completed task is returned.
        RetornoEventoFluxoPrincipal(notification.IdentidadeComponente, notification.StatusControladorFluxoIncremental.LitrosPorMinutoFiltrado);

        return Task.CompletedTask;
    }



}
