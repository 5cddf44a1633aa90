// Stand-in for the maker's machine registry (Solribex.Maquina.Cadastro), which is not available:
// the application services a controller model calls — the component services, which work through
// the Bus against the electronics (check that a slot's component exists, assign components to
// slots, read the components and their stored settings, write settings), the work-session and
// alarm-record services, the alarm catalogue — and the in-memory registry on the Bus that files
// alarm records and keeps the running controller models.
using System.Runtime.CompilerServices;
using Solribex.Dominio.Mensagens.ModuloValores;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioBiblioteca.BibliotecaMensagem;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Alarmes;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloPosicao.SensoresPosicao;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloPosicao.SensoresPosicao.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloVersao.Requisicoes;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Mensagens.AberturaAlarmes;
using Solribex.Maquina.Mensagens.Bibliotecas.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido.Dados;

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioEmbarcado.Componentes
{
    // A slot without an assigned component, or whose component the electronics do not have, gives
    // false or null. The list forms give null as soon as one slot does.

    public static class ServicoComponenteSensorPosicao
    {
        /// <summary>The slot's position sensor exists on the electronics.</summary>
        public static async Task<bool> ChecarComPreciso(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (componente?.IdentidadeComponente is null) return false;
            var consulta = await bus.Send(new ObterSensorPosicao(solicitante, componente.IdentidadeComponente), cancellationToken).ConfigureAwait(false);
            return consulta.HasValue;
        }

        /// <summary>Assigns the microcontroller's first position sensor to the slot.</summary>
        public static async Task<bool> ConfigurarTeoricoComPreciso(Bus bus, IdentidadeDispositivo solicitante, IdentidadeMicrocontrolador microcontrolador, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (microcontrolador is null || componente is null) return false;
            var consulta = await bus.Send(new ObterSensoresPosicao(solicitante, microcontrolador), cancellationToken).ConfigureAwait(false);
            if (!consulta.TryGetValue(out var sensores, out _) || sensores.Length == 0) return false;
            componente.IdentidadeComponente = sensores.OrderBy(s => s.Identidade.Valor).First().Identidade;
            return true;
        }

        /// <summary>Sets the slot's position sensor to its precise solution.</summary>
        public static async Task<bool> ConfigurarComPreciso(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (componente?.IdentidadeComponente is null) return false;
            var aviso = await bus.Send(new ConfigurarSensorPosicao(solicitante, componente.IdentidadeComponente, new ConfiguracaoSensorPosicao(true)), cancellationToken).ConfigureAwait(false);
            return aviso == AvisosSensorPosicao.Ok;
        }
    }

    public static class ServicoComponenteControladorFluxoIncremental
    {
        public static async Task<bool> Checar(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
            => await Obter(bus, solicitante, componente, cancellationToken).ConfigureAwait(false) is not null;

        /// <summary>Assigns the next controllers of the enumerator to the slots, in order; false when it runs out.</summary>
        public static bool ConfigurarTeorico(IEnumerator<ControladorFluxoIncremental> controladores, IEnumerable<ComponenteTeorico> componentes)
        {
            foreach (ComponenteTeorico componente in componentes)
            {
                if (!controladores.MoveNext()) return false;
                componente.IdentidadeComponente = controladores.Current.Identidade;
            }
            return true;
        }

        public static async Task<ControladorFluxoIncremental> Obter(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (componente?.IdentidadeComponente is null) return null;
            var consulta = await bus.Send(new ObterControladorFluxoIncremental(solicitante, componente.IdentidadeComponente), cancellationToken).ConfigureAwait(false);
            return consulta.TryGetValue(out var controlador, out _) ? controlador : null;
        }

        /// <summary>The slot's stored settings; the first time, those the assigned controller has, which are then stored.</summary>
        public static async Task<ControladorFluxoIncrementalTeorico> ObterTeorico(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (componente?.IdentidadeComponente is null) return null;
            var consulta = await bus.Send(new ObterControladorFluxoIncrementalTeorico(solicitante, componente.Identidade), cancellationToken).ConfigureAwait(false);
            if (consulta.TryGetValue(out var teorico, out _)) return teorico;
            var controlador = await Obter(bus, solicitante, componente, cancellationToken).ConfigureAwait(false);
            if (controlador is null) return null;
            var aviso = await bus.Send(new ConfigurarControladorFluxoIncrementalTeorico(solicitante, componente.Identidade, controlador.Configuracao), cancellationToken).ConfigureAwait(false);
            return aviso == AvisosControladorFluxoIncrementalTeorico.Sucesso ? new ControladorFluxoIncrementalTeorico(componente.Identidade, controlador.Configuracao) : null;
        }

        /// <summary>Writes each stored setting to its controller (pairwise); the controllers given are updated too.</summary>
        public static async Task<bool> Configurar(Bus bus, IdentidadeDispositivo solicitante, ControladorFluxoIncrementalTeorico[] teoricos, ControladorFluxoIncremental[] controladores, CancellationToken cancellationToken = default)
        {
            if (teoricos is null || controladores is null || teoricos.Length != controladores.Length) return false;
            bool sucesso = true;
            for (int i = 0; i < teoricos.Length; i++)
            {
                var configuracao = teoricos[i]?.ConfiguracaoControladorFluxoIncremental;
                if (configuracao is null || controladores[i] is null)
                {
                    sucesso = false;
                    continue;
                }
                var aviso = await bus.Send(new ConfigurarControladorFluxoIncremental(solicitante, controladores[i].Identidade, configuracao), cancellationToken).ConfigureAwait(false);
                if (aviso == AvisosControladorFluxoIncremental.Sucesso) controladores[i].Configuracao = configuracao.Clone();
                else sucesso = false;
            }
            return sucesso;
        }
    }

    /// <summary>The same for a positional flow controller.</summary>
    public static class ServicoComponenteControladorFluxo
    {
        public static async Task<ControladorFluxo> Obter(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (componente?.IdentidadeComponente is null) return null;
            var consulta = await bus.Send(new ObterControladorFluxo(solicitante, componente.IdentidadeComponente), cancellationToken).ConfigureAwait(false);
            return consulta.TryGetValue(out var controlador, out _) ? controlador : null;
        }

        /// <summary>The slot's stored settings; the first time, those the assigned controller has, which are then stored.</summary>
        public static async Task<ControladorFluxoTeorico> ObterTeorico(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (componente?.IdentidadeComponente is null) return null;
            var consulta = await bus.Send(new ObterControladorFluxoTeorico(solicitante, componente.Identidade), cancellationToken).ConfigureAwait(false);
            if (consulta.TryGetValue(out var teorico, out _)) return teorico;
            var controlador = await Obter(bus, solicitante, componente, cancellationToken).ConfigureAwait(false);
            if (controlador is null) return null;
            var aviso = await bus.Send(new ConfigurarControladorFluxoTeorico(solicitante, componente.Identidade, controlador.Configuracao), cancellationToken).ConfigureAwait(false);
            return aviso == AvisosControladorFluxoTeorico.Nenhum ? new ControladorFluxoTeorico(componente.Identidade, controlador.Configuracao) : null;
        }

        /// <summary>Writes the stored setting to the controller, which is updated too.</summary>
        public static async Task<bool> Configurar(Bus bus, IdentidadeDispositivo solicitante, ControladorFluxoTeorico teorico, ControladorFluxo controlador, CancellationToken cancellationToken = default)
        {
            var configuracao = teorico?.ConfiguracaoControladorFluxo;
            if (configuracao is null || controlador is null) return false;
            var aviso = await bus.Send(new ConfigurarControladorFluxo(solicitante, controlador.Identidade, configuracao), cancellationToken).ConfigureAwait(false);
            if (aviso != AvisosControladorFluxo.Sucesso) return false;
            controlador.Configuracao = configuracao.Clone();
            return true;
        }
    }

    public static class ServicoComponenteSaidaPonteH
    {
        public static async Task<bool> Checar(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
            => await Obter(bus, solicitante, componente, cancellationToken).ConfigureAwait(false) is not null;

        public static async Task<bool> Checar(Bus bus, IdentidadeDispositivo solicitante, IEnumerable<ComponenteTeorico> componentes, CancellationToken cancellationToken = default)
            => await Obter(bus, solicitante, componentes, cancellationToken).ConfigureAwait(false) is not null;

        public static async Task<SaidaPonteH> Obter(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (componente?.IdentidadeComponente is null) return null;
            var consulta = await bus.Send(new ObterSaidaPonteH(solicitante, componente.IdentidadeComponente), cancellationToken).ConfigureAwait(false);
            return consulta.TryGetValue(out var saida, out _) ? saida : null;
        }

        public static Task<SaidaPonteH[]> Obter(Bus bus, IdentidadeDispositivo solicitante, IEnumerable<ComponenteTeorico> componentes, CancellationToken cancellationToken = default)
            => Componentes.Todos(componentes, c => Obter(bus, solicitante, c, cancellationToken));

        /// <summary>The slot's stored settings; the first time, those the assigned output has, which are then stored.</summary>
        public static async Task<SaidaPonteHTeorica> ObterTeorico(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken = default)
        {
            if (componente?.IdentidadeComponente is null) return null;
            var consulta = await bus.Send(new ObterSaidaPonteHTeorica(solicitante, componente.Identidade), cancellationToken).ConfigureAwait(false);
            if (consulta.TryGetValue(out var teorica, out _)) return teorica;
            var saida = await Obter(bus, solicitante, componente, cancellationToken).ConfigureAwait(false);
            if (saida is null) return null;
            var aviso = await bus.Send(new ConfigurarSaidaPonteHTeorica(solicitante, componente.Identidade, saida.Configuracao), cancellationToken).ConfigureAwait(false);
            return aviso == AvisosSaidaPonteHTeorica.Ok ? new SaidaPonteHTeorica(componente.Identidade, saida.Configuracao) : null;
        }

        public static Task<SaidaPonteHTeorica[]> ObterTeorico(Bus bus, IdentidadeDispositivo solicitante, IEnumerable<ComponenteTeorico> componentes, CancellationToken cancellationToken = default)
            => Componentes.Todos(componentes, c => ObterTeorico(bus, solicitante, c, cancellationToken));

        /// <summary>Writes each stored setting to its output (pairwise); the outputs given are updated too.</summary>
        public static async Task<bool> Configurar(Bus bus, IdentidadeDispositivo solicitante, SaidaPonteHTeorica[] teoricas, SaidaPonteH[] saidas, CancellationToken cancellationToken = default)
        {
            if (teoricas is null || saidas is null || teoricas.Length != saidas.Length) return false;
            bool sucesso = true;
            for (int i = 0; i < teoricas.Length; i++)
            {
                var configuracao = teoricas[i]?.ConfiguracaoSaidaPonteH;
                if (configuracao is null || saidas[i] is null)
                {
                    sucesso = false;
                    continue;
                }
                var aviso = await bus.Send(new ConfigurarSaidaPonteH(solicitante, saidas[i].Identidade, configuracao), cancellationToken).ConfigureAwait(false);
                if (aviso == AvisosSaidaPonteH.Ok) saidas[i].Configuracao = configuracao;
                else sucesso = false;
            }
            return sucesso;
        }
    }

    public static class ServicoComponenteSaidaTransistor
    {
        public static async Task<bool> Checar(Bus bus, IdentidadeDispositivo solicitante, IEnumerable<ComponenteTeorico> componentes, CancellationToken cancellationToken = default)
            => await Obter(bus, solicitante, componentes, cancellationToken).ConfigureAwait(false) is not null;

        public static Task<SaidaTransistor[]> Obter(Bus bus, IdentidadeDispositivo solicitante, IEnumerable<ComponenteTeorico> componentes, CancellationToken cancellationToken = default)
            => Componentes.Todos(componentes, async c =>
            {
                if (c?.IdentidadeComponente is null) return null;
                var consulta = await bus.Send(new ObterSaidaTransistor(solicitante, c.IdentidadeComponente), cancellationToken).ConfigureAwait(false);
                return consulta.TryGetValue(out var saida, out _) ? saida : null;
            });

        /// <summary>The slots' stored settings; the first time, those the assigned outputs have, which are then stored.</summary>
        public static Task<SaidaTransistorTeorica[]> ObterTeorico(Bus bus, IdentidadeDispositivo solicitante, IEnumerable<ComponenteTeorico> componentes, CancellationToken cancellationToken = default)
            => Componentes.Todos(componentes, async c =>
            {
                if (c?.IdentidadeComponente is null) return null;
                var consulta = await bus.Send(new ObterSaidaTransistorTeorica(solicitante, c.Identidade), cancellationToken).ConfigureAwait(false);
                if (consulta.TryGetValue(out var teorica, out _)) return teorica;
                var saidas = await Obter(bus, solicitante, [c], cancellationToken).ConfigureAwait(false);
                if (saidas is null) return null;
                var aviso = await bus.Send(new ConfigurarSaidaTransistorTeorica(solicitante, c.Identidade, saidas[0].Configuracao), cancellationToken).ConfigureAwait(false);
                return aviso == AvisosSaidaTransistorTeorica.Ok ? new SaidaTransistorTeorica(c.Identidade, saidas[0].Configuracao) : null;
            });

        /// <summary>Writes each stored setting to its output (pairwise); the outputs given are updated too.</summary>
        public static async Task<bool> Configurar(Bus bus, IdentidadeDispositivo solicitante, SaidaTransistorTeorica[] teoricas, SaidaTransistor[] saidas, CancellationToken cancellationToken = default)
        {
            if (teoricas is null || saidas is null || teoricas.Length != saidas.Length) return false;
            bool sucesso = true;
            for (int i = 0; i < teoricas.Length; i++)
            {
                var configuracao = teoricas[i]?.ConfiguracaoTransistor;
                if (configuracao is null || saidas[i] is null)
                {
                    sucesso = false;
                    continue;
                }
                var aviso = await bus.Send(new ConfigurarSaidaTransistor(solicitante, saidas[i].Identidade, configuracao), cancellationToken).ConfigureAwait(false);
                if (aviso == AvisosSaidaTransistor.Ok) saidas[i].Configuracao = configuracao;
                else sucesso = false;
            }
            return sucesso;
        }
    }

    internal static class Componentes
    {
        /// <summary>One value per slot, in order; null as soon as a slot gives none.</summary>
        public static async Task<T[]> Todos<T>(IEnumerable<ComponenteTeorico> componentes, Func<ComponenteTeorico, Task<T>> obter) where T : class
        {
            if (componentes is null) return null;
            var valores = new List<T>();
            foreach (ComponenteTeorico componente in componentes)
            {
                T valor = await obter(componente).ConfigureAwait(false);
                if (valor is null) return null;
                valores.Add(valor);
            }
            return valores.ToArray();
        }
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.SessoesDeTrabalho
{
    public static class ServicoSessaoDeTrabalho
    {
        /// <summary>The connected microcontroller of the given electronics (any one when null); null when none.</summary>
        public static async Task<IdentidadeMicrocontrolador> ObterMicrocontrolador(Bus bus, IdentidadeDispositivo solicitante, IdentidadeMicrocontrolador eletronica, CancellationToken cancellationToken = default)
        {
            Microcontrolador[] microcontroladores = await bus.Send(new ObterMicrocontroladores(solicitante), cancellationToken).ConfigureAwait(false);
            return microcontroladores?.FirstOrDefault(m => eletronica is null || m.Identidade == eletronica)?.Identidade;
        }
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido
{
    public static class ServicoApontamentoAlarmeResumido
    {
        /// <summary>Files the record: an alarm is open until unfiled; an event (see the catalogue) is only kept.</summary>
        public static async Task<bool> Cadastrar(Bus bus, IdentidadeDispositivo dispositivo, ApontamentoAlarmeResumido apontamento, CancellationToken cancellationToken = default)
            => await bus.Send(new CadastrarApontamentoAlarmeResumido(dispositivo, apontamento), cancellationToken).ConfigureAwait(false) == AvisosApontamentoAlarmeResumido.Ok;

        /// <summary>Closes an open alarm record; false when it is not open.</summary>
        public static async Task<bool> Descadastrar(Bus bus, IdentidadeDispositivo dispositivo, ApontamentoAlarmeResumido apontamento, CancellationToken cancellationToken = default)
            => await bus.Send(new DescadastrarApontamentoAlarmeResumido(dispositivo, apontamento), cancellationToken).ConfigureAwait(false) == AvisosApontamentoAlarmeResumido.Ok;

        /// <summary>The open alarm records of the device, oldest first.</summary>
        public static Task<ApontamentoAlarmeResumido[]> ObterAbertos(Bus bus, IdentidadeDispositivo dispositivo, CancellationToken cancellationToken = default)
            => bus.Send(new ObterAlarmesAbertos(dispositivo), cancellationToken);

        /// <summary>Every record of the device (open, closed and events), oldest first.</summary>
        public static Task<ApontamentoAlarmeResumido[]> Obter(Bus bus, IdentidadeDispositivo dispositivo, CancellationToken cancellationToken = default)
            => bus.Send(new ObterApontamentosAlarmeResumido(dispositivo), cancellationToken);
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioBiblioteca.BibliotecaMensagem
{
    /// <summary>The alarm catalogue: name of each alarm, and whether it is a one-off event.</summary>
    public static class BibliotecaMensagemAlarme
    {
        private static readonly Dictionary<IdentidadeAlarme, MensagemAlarme> mensagens = new[]
        {
            M(FabricaIdentidadeAlarmePulverizacao.SistemaAbastecido, "Sistema abastecido", "Sistema abastecido", "System refilled", evento: true),
            M(FabricaIdentidadeAlarmePulverizacao.PerdaSinalGps, "Perda de sinal do GPS", "Pérdida de señal del GPS", "GPS signal lost"),
            M(FabricaIdentidadeAlarmePulverizacao.MudaSolucaoGps, "Mudança de solução do GPS", "Cambio de solución del GPS", "GPS solution changed"),
            M(FabricaIdentidadeAlarmePulverizacao.CapacidadeDoTanque, "Nível do tanque baixo", "Nivel del tanque bajo", "Tank level low"),
            M(FabricaIdentidadeAlarmePulverizacao.VazaoMaxima, "Vazão máxima", "Caudal máximo", "Maximum flow"),
            M(FabricaIdentidadeAlarmePulverizacao.VazaoMinima, "Vazão mínima", "Caudal mínimo", "Minimum flow"),
            M(FabricaIdentidadeAlarmePulverizacao.FluxoParado, "Fluxo parado", "Flujo detenido", "Flow stopped"),
            M(FabricaIdentidadeAlarmePulverizacao.ValvulaNaoFecha, "Válvula não fecha", "Válvula no cierra", "Valve does not close"),
            M(FabricaIdentidadeAlarmePulverizacao.DoseForaDaMeta, "Dose fora da meta", "Dosis fuera de la meta", "Dose off target"),
            M(FabricaIdentidadeAlarmePulverizacao.ValvulaSemComunicacao, "Válvula sem comunicação", "Válvula sin comunicación", "Valve not communicating"),
            M(FabricaIdentidadeAlarmePulverizacao.SistemaCalibrado, "Sistema calibrado", "Sistema calibrado", "System calibrated", evento: true),
        }.ToDictionary(m => m.Identidade);

        /// <summary>The catalogue entry; null for an alarm it does not know.</summary>
        public static MensagemAlarme Obter(IdentidadeAlarme identidade)
            => identidade is not null && mensagens.TryGetValue(identidade, out var mensagem) ? mensagem : null;

        private static MensagemAlarme M(IdentidadeAlarme id, string pt, string es, string en, bool evento = false) => new(id, new TraducoesNome(pt, es, en), evento);
    }
}

namespace Solribex.Maquina.Cadastro
{
    /// <summary>
    /// The machine registry of a Bus, in memory (one per Bus, created on first use): it files the
    /// alarm records of each device (open until unfiled; events are kept, never open) and keeps the
    /// running controller models, found by controller type.
    /// </summary>
    internal sealed class CadastroMaquinaEmMemoria
    {
        private static readonly ConditionalWeakTable<Bus, CadastroMaquinaEmMemoria> porBus = new();
        private readonly object trava = new();
        private readonly Dictionary<int, ModeloControladorBase> modelos = new();
        private readonly List<Registro> registros = new();

        private CadastroMaquinaEmMemoria(Bus bus)
        {
            bus.RegisterRequestHandler<ObterModeloControlador, ModeloControladorBase>(r =>
            {
                lock (trava)
                    return r.IdentidadeTipoControlador is not null && modelos.TryGetValue(r.IdentidadeTipoControlador.Valor, out var modelo) ? modelo : null;
            });
            bus.RegisterRequestHandler<CadastrarApontamentoAlarmeResumido, AvisosApontamentoAlarmeResumido>(r =>
            {
                if (r.Apontamento is null) return AvisosApontamentoAlarmeResumido.NaoEncontrado;
                lock (trava)
                {
                    if (registros.Any(x => ReferenceEquals(x.Apontamento, r.Apontamento))) return AvisosApontamentoAlarmeResumido.JaCadastrado;
                    bool evento = BibliotecaMensagemAlarme.Obter(r.Apontamento.Identidade.IdentidadeAlarme)?.Evento ?? false;
                    registros.Add(new Registro(r.Dispositivo, r.Apontamento) { Aberto = !evento });
                    return AvisosApontamentoAlarmeResumido.Ok;
                }
            });
            bus.RegisterRequestHandler<DescadastrarApontamentoAlarmeResumido, AvisosApontamentoAlarmeResumido>(r =>
            {
                lock (trava)
                {
                    var registro = registros.FirstOrDefault(x => x.Aberto && x.Dispositivo == r.Dispositivo && ReferenceEquals(x.Apontamento, r.Apontamento));
                    if (registro is null) return AvisosApontamentoAlarmeResumido.NaoEncontrado;
                    registro.Aberto = false;
                    return AvisosApontamentoAlarmeResumido.Ok;
                }
            });
            bus.RegisterRequestHandler<ObterAlarmesAbertos, ApontamentoAlarmeResumido[]>(r =>
            {
                lock (trava)
                    return registros.Where(x => x.Aberto && x.Dispositivo == r.Dispositivo).Select(x => x.Apontamento).ToArray();
            });
            bus.RegisterRequestHandler<ObterApontamentosAlarmeResumido, ApontamentoAlarmeResumido[]>(r =>
            {
                lock (trava)
                    return registros.Where(x => x.Dispositivo == r.Dispositivo).Select(x => x.Apontamento).ToArray();
            });
        }

        public static CadastroMaquinaEmMemoria Em(Bus bus)
        {
            lock (porBus)
                return porBus.GetValue(bus, b => new CadastroMaquinaEmMemoria(b));
        }

        /// <summary>Makes the model the running one of its type (a later one of the same type replaces it).</summary>
        public void RegistrarModelo(ModeloControladorBase modelo)
        {
            lock (trava)
                modelos[modelo.IdentidadeTipoControlador.Valor] = modelo;
        }

        public void DescadastrarModelo(ModeloControladorBase modelo)
        {
            lock (trava)
            {
                if (modelo.IdentidadeTipoControlador is not null
                    && modelos.TryGetValue(modelo.IdentidadeTipoControlador.Valor, out var atual) && ReferenceEquals(atual, modelo))
                    modelos.Remove(modelo.IdentidadeTipoControlador.Valor);
            }
        }

        private sealed class Registro(IdentidadeDispositivo dispositivo, ApontamentoAlarmeResumido apontamento)
        {
            public IdentidadeDispositivo Dispositivo { get; } = dispositivo;

            public ApontamentoAlarmeResumido Apontamento { get; } = apontamento;

            public bool Aberto { get; set; }
        }
    }
}
