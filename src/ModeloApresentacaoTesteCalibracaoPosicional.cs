/*
 * Runs the calibration test for a flow controller whose type is positional, wheels or track. It
 * does this by filling in the hooks of the base calibration test model. Before a run it checks the
 * controller type. It then loads the principal theoretical flow controller for the current product
 * index and takes its pulses per liter as the starting value. Commands carrying LitrosTeorico, or
 * a stop command, go to the principal real flow controller. Status events from that controller are
 * passed on as readings while the test runs. Saving writes NovoPulsos to the theoretical
 * configuration cached by ObterDadosEspecificos, so that method must run before SalvarPulsos. The
 * value is then written to the real controller.
 */
using System;
using System.Threading.Tasks;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Eventos;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Presentation.View;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao
{
    /// <summary>
    /// Modelo de apresentação do teste de calibração para controlador de fluxo posicional único
    /// </summary>
    public class ModeloApresentacaoTesteCalibracaoPosicional : ModeloApresentacaoTesteCalibracaoBase
    {
        #region V A R I A V E I S  /  P R O P R I E D A D E S

        /// <summary>
        /// Controlador posicional teórico (principal)
        /// </summary>
        // ReSharper disable once InconsistentNaming
        ControladorFluxoTeorico controladorPosicionalTeorico;

        #endregion

        #region C O N S T R U T O R E S

        /// <summary>
        /// Construtor do modelo de apresentação de teste de calibração posicional
        /// </summary>
        public ModeloApresentacaoTesteCalibracaoPosicional(
            Bus bus,
            MessageDialog messageDialog,
            System.Threading.SynchronizationContext synchronizationContext,
            NavigationController navigationController)
            : base(bus, messageDialog, synchronizationContext, navigationController)
        {
        }

        #endregion

        /// <summary>
        /// Override que valida se é posicional e chama base
        /// </summary>
        protected override async Task OnRunStarting(ModeloControladorPulverizacao input)
        {
            // The raw identity value is cast to the controller-type enum so it can be compared
            // with the three accepted kinds.
            var tipoControlador = (IdentidadeTipoControladorPulverizacao)input.IdentidadeTipoControlador.Valor;

            // Only these three types count as positional for this test. Any other type fails the
            // check below.
            var ehPosicional = tipoControlador == IdentidadeTipoControladorPulverizacao.ControladorPulverizacaoPosicional ||
                              tipoControlador == IdentidadeTipoControladorPulverizacao.ControladorPulverizacaoRodas ||
                              tipoControlador == IdentidadeTipoControladorPulverizacao.ControladorPulverizacaoEsteira;

            // A non-positional type is reported through Verify with an ArgumentException that
            // names the input parameter.
            if (!ehPosicional)
                Verify.FailOperation("Identidade do controlador deve ser posicional para teste de calibração posicional", new ArgumentException(null, nameof(input)));

            // The base run start is awaited only after the type check.
            await base.OnRunStarting(input);
        }

        /// <summary>
        /// Registra evento de leitura de fluxo posicional
        /// </summary>
        protected override IDisposable RegistrarEvento(IdentidadeTipoControladorPulverizacao tipoControlador) =>
            Bus.RegisterEventHandler<StatusControladorFluxoAlterado>(
                new TransientEventMessageHandler<StatusControladorFluxoAlterado>(EventoStatusControladorFluxoPosicionalAlterado));

        /// <summary>
        /// Obtém dados específicos do controlador posicional
        /// </summary>
        protected override async Task ObterDadosEspecificos()
        {
            // Resolves which theoretical flow controller is the principal one for the device being
            // controlled and the current IndiceProduto.
            var identidadeControladorTeoricoFluxoPrincipal =
                ObterControladorTeoricoFluxoPrincipal(ModeloControlador.DispositivoControlando, IndiceProduto);

            // Asks the bus for that theoretical controller, identified by the device identity plus
            // the resolved controller identity.
            var controlador = await Bus.Send(
                new ObterControladorFluxoTeorico(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo, identidadeControladorTeoricoFluxoPrincipal));

            // ReSharper disable once InconsistentNaming
            controladorPosicionalTeorico = controlador.GetValue();

            // The configuration object cached in the field is the same one SalvarPulsos later
            // changes and sends back. PulsosAtuais therefore starts from the stored pulses per
            // liter.
            PulsosAtuais = controladorPosicionalTeorico.Configuracao.PulsosPorLitro;
        }

        /// <summary>
        /// Envia comando ao controlador posicional teórico
        /// </summary>
        protected override async Task<bool> EnviarComandoControladorFluxo(bool parar = false)
        {
            // When not stopping, the command carries LitrosTeorico. When stopping, the
            // parameterless command is used.
            var comando = !parar ?
                new ComandoControladorFluxo(LitrosTeorico) :
                new ComandoControladorFluxo();

            // The command targets the real principal flow controller
            // (IdentidadeControladorFluxoPrincipal), not the theoretical identity resolved
            // elsewhere.
            var avisos = await Bus.Send(new AlterarComandoControladorFluxo(
                ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
                IdentidadeControladorFluxoPrincipal, comando));

            // Success means no warnings at all. Any warning value makes the method return false.
            return avisos == AvisosControladorFluxo.Nenhum;
        }

        /// <summary>
        /// Salva pulsos no controlador posicional
        /// </summary>
        protected override async Task<bool> SalvarPulsos()
        {
            // Atualiza teórico
            var identidadeControladorTeoricoFluxoPrincipal =
                ObterControladorTeoricoFluxoPrincipal(ModeloControlador.DispositivoControlando, IndiceProduto);

            // ReSharper disable once InconsistentNaming
            controladorPosicionalTeorico.Configuracao.PulsosPorLitro = NovoPulsos;

            // The cached theoretical configuration, already holding NovoPulsos, is saved first.
            // The real controller is only touched if this succeeds.
            var avisosTeorico = await Bus.Send(new ConfigurarControladorFluxoTeorico(
                ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
                identidadeControladorTeoricoFluxoPrincipal, controladorPosicionalTeorico.Configuracao));

            // Any warning from the theoretical save stops the method before the real controller is
            // updated.
            if (avisosTeorico != AvisosControladorFluxoTeorico.Nenhum)
            {
                // The warning value is shown in the dialog text so the user sees which warnings
                // came back.
                await MessageDialog.ShowAsync(
                    $"Falha ao salvar teorico: {avisosTeorico}",
                    "Falha",
                    EventLevel.Alert);

                return false;
            }

            // Atualiza controlador real também
            var controladorRealResult = await Bus.Send(new ObterControladorFluxo(
                ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
                IdentidadeControladorFluxoPrincipal, true, true));

            // If the real controller cannot be obtained, this step is skipped and the method still
            // reports success.
            if (controladorRealResult.TryGetValue(out var controladorReal, out _))
            {
                // ReSharper disable once InconsistentNaming
                controladorReal.Configuracao.PulsosPorLitro = NovoPulsos;

                // The real controller's configuration is sent back with only PulsosPorLitro
                // changed.
                var avisosReal = await Bus.Send(new ConfigurarControladorFluxo(
                    ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
                    IdentidadeControladorFluxoPrincipal, controladorReal.Configuracao));

                // A warning here returns false, but the theoretical configuration saved above
                // stays written.
                if (avisosReal != AvisosControladorFluxo.Nenhum)
                {
                    await MessageDialog.ShowAsync(
                        $"Falha ao salvar: {avisosReal}",
                        "Falha",
                        EventLevel.Alert);

                    return false;
                }
            }

            // Reached when the theoretical save succeeded and the real controller was either
            // updated without warnings or not found.
            return true;
        }

        #region H A N D L E R
        /// <summary>
        /// Handler de leitura de fluxo posicional alterado
        /// </summary>
        private Task EventoStatusControladorFluxoPosicionalAlterado(StatusControladorFluxoAlterado notification, System.Threading.CancellationToken cancellationToken)
        {
            // Events that arrive before the test starts, or that come from any component other
            // than the principal flow controller, are ignored.
            if (!TesteIniciado || IdentidadeControladorFluxoPrincipal != notification.IdentidadeComponente)
                return Task.CompletedTask;

            var statusControladorFluxo = notification.StatusControladorFluxo;

            // LitrosPorMinuto is passed as both arguments of ProcessarLeituraFluxo, so the two
            // readings it receives are always equal here.
            return ProcessarLeituraFluxo(statusControladorFluxo.LitrosPorMinuto, statusControladorFluxo.LitrosPorMinuto);
        }
        #endregion
    }
}
