// Stand-in for the machine's embedded electronics, which are not available: a simulated
// microcontroller on the Bus. It holds in memory its components (position sensors, incremental and
// positional flow controllers, H-bridge and transistor outputs), their commands and settings, and
// the stored ("teórico") settings of the devices' component slots; it answers every request the
// controller model and the component services send, with a failure value for a component it does
// not have, and publishes the flow status: the flow follows the last command (litres per minute as
// commanded; an incremental power command gives that share of the controller's LpmSetPointMax; stop
// gives 0; hold keeps the flow). A flow controller leaves the factory holding 1 to 100 L/min, with
// the full power (duty) range and PulsosPorLitroFabrica; an incremental one reports its flow also
// filtered, as the mean of its last three readings. A reading asked without the settings
// (IncluirConfiguracao false) comes without them; there is no calibration table to include.
//
// Status is published after a command that changes a controller's flow, and for every flow
// controller when the owner calls PublicarStatus() (the controller model answers each status with
// its next command, so the owner keeps the readings coming while it runs).
// A Bus takes one request handler per type, so there is one simulated microcontroller per Bus.
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Eventos;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Eventos;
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
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;
using Solribex.Mathematics.Model.Dimensions;

namespace Solribex.Maquina.Embarcado;

public sealed class MicrocontroladorSimulado : IDisposable
{
    private const string Versao = "simulado 1.0";

    /// <summary>The flowmeter constant a flow controller leaves the factory with, in pulses per litre.</summary>
    public const float PulsosPorLitroFabrica = 100f;

    private readonly Bus bus;
    private readonly TimeProvider relogio;
    private readonly object trava = new();
    private readonly DisposableContainer registros = new();
    private int proximoComponente = 1;

    private readonly Dictionary<IdentidadeComponente, ConfiguracaoSensorPosicao> sensoresPosicao = new();
    private readonly Dictionary<IdentidadeComponente, Fluxo<ComandoControladorFluxoIncremental, ConfiguracaoControladorFluxoIncremental>> fluxosIncrementais = new();
    private readonly Dictionary<IdentidadeComponente, Fluxo<ComandoControladorFluxo, ConfiguracaoControladorFluxo>> fluxosPosicionais = new();
    private readonly Dictionary<IdentidadeComponente, SaidaPonteH> pontesH = new();
    private readonly Dictionary<IdentidadeComponente, SaidaTransistor> transistores = new();

    private readonly Dictionary<IdentidadeComponenteTeorico, ConfiguracaoControladorFluxoIncremental> teoricosFluxoIncremental = new();
    private readonly Dictionary<IdentidadeComponenteTeorico, ConfiguracaoControladorFluxo> teoricosFluxo = new();
    private readonly Dictionary<IdentidadeComponenteTeorico, ConfiguracaoSaidaPonteH> teoricosPonteH = new();
    private readonly Dictionary<IdentidadeComponenteTeorico, ConfiguracaoSaidaTransistor> teoricosTransistor = new();

    /// <param name="relogio">Clock of the readings (the system clock when null).</param>
    public MicrocontroladorSimulado(Bus bus, int controladoresFluxoIncremental = 1, int controladoresFluxo = 0, int saidasPonteH = 0,
        int saidasTransistor = 0, int sensoresPosicao = 1, TimeProvider relogio = null)
    {
        ArgumentNullException.ThrowIfNull(bus);
        this.bus = bus;
        this.relogio = relogio ?? TimeProvider.System;

        for (int i = 0; i < sensoresPosicao; i++)
            this.sensoresPosicao[NovaIdentidade()] = new ConfiguracaoSensorPosicao(false);
        for (int i = 0; i < controladoresFluxoIncremental; i++)
            NovoFluxoIncremental();
        for (int i = 0; i < controladoresFluxo; i++)
        {
            var id = NovaIdentidade();
            fluxosPosicionais[id] = new(id, new ComandoControladorFluxo(),
                new ConfiguracaoControladorFluxo(100, 1) { PotenciaMaxima = new Percent(100), PulsosPorLitro = PulsosPorLitroFabrica }, this.relogio.GetUtcNow());
        }
        for (int i = 0; i < saidasPonteH; i++)
        {
            var id = NovaIdentidade();
            pontesH[id] = new SaidaPonteH(id, new ComandoSaidaPonteH(0, false, false), new ConfiguracaoSaidaPonteH(0, 100, 0, 100, 0));
        }
        for (int i = 0; i < saidasTransistor; i++)
        {
            var id = NovaIdentidade();
            transistores[id] = new SaidaTransistor(id, new ComandoSaidaTransistor(0), new ConfiguracaoSaidaTransistor(0, 100, 0));
        }

        RegistrarSensoresPosicao();
        RegistrarSaidas();
        RegistrarFluxosIncrementais();
        RegistrarFluxosPosicionais();
        RegistrarTeoricos();
    }

    public IdentidadeMicrocontrolador Identidade { get; } = new(1);

    /// <summary>Publishes the status of every flow controller now.</summary>
    public async Task PublicarStatus()
    {
        List<StatusControladorFluxoIncrementalAlterado> incrementais;
        List<StatusControladorFluxoAlterado> posicionais;
        DateTimeOffset agora = relogio.GetUtcNow();
        lock (trava)
        {
            incrementais = fluxosIncrementais.Values.Select(f => StatusIncremental(f, agora)).ToList();
            posicionais = fluxosPosicionais.Values.Select(f => StatusPosicional(f, agora)).ToList();
        }
        foreach (var status in incrementais)
            await bus.Publish(status).ConfigureAwait(false);
        foreach (var status in posicionais)
            await bus.Publish(status).ConfigureAwait(false);
    }

    /// <summary>Unplugs an incremental flow controller and announces it; false when there is no such controller.</summary>
    public async Task<bool> DesconectarControladorFluxoIncremental(IdentidadeComponente identidade)
    {
        bool removido;
        lock (trava)
            removido = identidade is not null && fluxosIncrementais.Remove(identidade);
        if (removido)
            await bus.Publish(new ControladorFluxoIncrementalDescadastrado(identidade)).ConfigureAwait(false);
        return removido;
    }

    public void Dispose()
    {
        registros.Dispose();
    }

    private IdentidadeComponente NovaIdentidade() => new(proximoComponente++);

    private IdentidadeComponente NovoFluxoIncremental()
    {
        var id = NovaIdentidade();
        fluxosIncrementais[id] = new(id, new ComandoControladorFluxoIncremental(),
            new ConfiguracaoControladorFluxoIncremental(100, 1) { DutyMax = 100, FlowmeterK = PulsosPorLitroFabrica }, relogio.GetUtcNow());
        return id;
    }

    private void Registrar<TRequest, TReply>(Func<TRequest, TReply> handler) where TRequest : IRequest<TReply>
        => registros.Add(bus.RegisterRequestHandler<TRequest, TReply>(r => { lock (trava) return handler(r); }));

    private void RegistrarAsync<TRequest, TReply>(Func<TRequest, CancellationToken, Task<TReply>> handler) where TRequest : IRequest<TReply>
        => registros.Add(bus.RegisterRequestHandler<TRequest, TReply>(handler));

    private static bool Existe<T>(Dictionary<IdentidadeComponente, T> componentes, IdentidadeComponente id, out T componente)
    {
        componente = default;
        return id is not null && componentes.TryGetValue(id, out componente);
    }

    private void RegistrarSensoresPosicao()
    {
        Registrar<ObterMicrocontroladores, Microcontrolador[]>(_ => [new Microcontrolador(Identidade, Versao)]);
        Registrar<ObterSensoresPosicao, Result<SensorPosicao[], AvisosSensorPosicao>>(r =>
            r.Microcontrolador != Identidade
                ? AvisosSensorPosicao.MicrocontroladorNaoEncontrado
                : sensoresPosicao.Select(s => new SensorPosicao(s.Key, s.Value)).ToArray());
        Registrar<ObterSensorPosicao, Result<SensorPosicao, AvisosSensorPosicao>>(r =>
            Existe(sensoresPosicao, r.IdentidadeComponente, out var configuracao)
                ? new SensorPosicao(r.IdentidadeComponente, configuracao)
                : AvisosSensorPosicao.ComponenteNaoEncontrado);
        Registrar<ConfigurarSensorPosicao, AvisosSensorPosicao>(r =>
        {
            if (!Existe(sensoresPosicao, r.IdentidadeComponente, out _) || r.Configuracao is null) return AvisosSensorPosicao.ComponenteNaoEncontrado;
            sensoresPosicao[r.IdentidadeComponente] = r.Configuracao;
            return AvisosSensorPosicao.Ok;
        });
    }

    private void RegistrarSaidas()
    {
        Registrar<ObterTodasSaidasPonteH, Result<SaidaPonteH[], AvisosSaidaPonteH>>(_ => pontesH.Values.Select(Copia).ToArray());
        Registrar<ObterSaidaPonteH, Result<SaidaPonteH, AvisosSaidaPonteH>>(r =>
            Existe(pontesH, r.IdentidadeComponente, out var ponte) ? Copia(ponte) : AvisosSaidaPonteH.ComponenteNaoEncontrado);
        Registrar<AlterarComandoSaidaPonteH, AvisosSaidaPonteH>(r =>
        {
            if (!Existe(pontesH, r.IdentidadeComponente, out var ponte)) return AvisosSaidaPonteH.ComponenteNaoEncontrado;
            if (r.Comando is null || (r.Comando.Horario && r.Comando.AntiHorario) || r.Comando.Potencia is < 0 or > 100) return AvisosSaidaPonteH.ValorInvalido;
            ponte.Comando = r.Comando;
            return AvisosSaidaPonteH.Ok;
        });
        Registrar<ConfigurarSaidaPonteH, AvisosSaidaPonteH>(r =>
        {
            if (!Existe(pontesH, r.IdentidadeComponente, out var ponte)) return AvisosSaidaPonteH.ComponenteNaoEncontrado;
            if (r.Configuracao is null) return AvisosSaidaPonteH.ValorInvalido;
            ponte.Configuracao = r.Configuracao;
            return AvisosSaidaPonteH.Ok;
        });

        Registrar<ObterTodasSaidasTransistor, Result<SaidaTransistor[], AvisosSaidaTransistor>>(_ => transistores.Values.Select(Copia).ToArray());
        Registrar<ObterSaidaTransistor, Result<SaidaTransistor, AvisosSaidaTransistor>>(r =>
            Existe(transistores, r.IdentidadeComponente, out var saida) ? Copia(saida) : AvisosSaidaTransistor.ComponenteNaoEncontrado);
        Registrar<AlterarComandoSaidaTransistor, AvisosSaidaTransistor>(r =>
        {
            if (!Existe(transistores, r.IdentidadeComponente, out var saida)) return AvisosSaidaTransistor.ComponenteNaoEncontrado;
            if (r.Comando is null || r.Comando.Potencia is < 0 or > 100) return AvisosSaidaTransistor.ValorInvalido;
            saida.Comando = r.Comando;
            return AvisosSaidaTransistor.Ok;
        });
        Registrar<ConfigurarSaidaTransistor, AvisosSaidaTransistor>(r =>
        {
            if (!Existe(transistores, r.IdentidadeComponente, out var saida)) return AvisosSaidaTransistor.ComponenteNaoEncontrado;
            if (r.Configuracao is null) return AvisosSaidaTransistor.ValorInvalido;
            saida.Configuracao = r.Configuracao;
            return AvisosSaidaTransistor.Ok;
        });
    }

    private void RegistrarFluxosIncrementais()
    {
        Registrar<ObterTodosControladoresFluxoIncremental, Result<ControladorFluxoIncremental[], AvisosControladorFluxoIncremental>>(r =>
            r.Microcontrolador != Identidade
                ? AvisosControladorFluxoIncremental.MicrocontroladorNaoEncontrado
                : fluxosIncrementais.Values.Select(Copia).ToArray());
        Registrar<ObterControladorFluxoIncremental, Result<ControladorFluxoIncremental, AvisosControladorFluxoIncremental>>(r =>
            Existe(fluxosIncrementais, r.IdentidadeComponente, out var fluxo) ? Copia(fluxo, r.IncluirConfiguracao) : AvisosControladorFluxoIncremental.ComponenteNaoEncontrado);

        RegistrarAsync<AlterarComandoControladorFluxoIncremental, AvisosControladorFluxoIncremental>(async (r, token) =>
        {
            StatusControladorFluxoIncrementalAlterado status = null;
            lock (trava)
            {
                if (!Existe(fluxosIncrementais, r.IdentidadeComponente, out var fluxo)) return AvisosControladorFluxoIncremental.ComponenteNaoEncontrado;
                float? vazao = r.Comando?.TipoComando switch
                {
                    TipoComandoControladorFluxoIncremental.Parar => 0f,
                    TipoComandoControladorFluxoIncremental.LitrosPorMinuto when r.Comando.LitrosPorMinuto >= 0 => r.Comando.LitrosPorMinuto,
                    TipoComandoControladorFluxoIncremental.Potencia when r.Comando.Potencia.Value is >= -100 and <= 100
                        => Math.Max(0f, r.Comando.Potencia.Value / 100f * fluxo.Configuracao.LpmSetPointMax),
                    TipoComandoControladorFluxoIncremental.Manter => fluxo.Vazao,
                    _ => null,
                };
                if (vazao is null) return AvisosControladorFluxoIncremental.ValorInvalido;
                fluxo.Comando = r.Comando;
                if (vazao.Value != fluxo.Vazao)
                {
                    fluxo.Vazao = vazao.Value;
                    status = StatusIncremental(fluxo, relogio.GetUtcNow());
                }
            }
            await bus.Publish(new ComandoControladorFluxoIncrementalAlterado(r.IdentidadeComponente, r.Comando), token).ConfigureAwait(false);
            if (status is not null)
                await bus.Publish(status, token).ConfigureAwait(false);
            return AvisosControladorFluxoIncremental.Executado;
        });

        RegistrarAsync<ConfigurarControladorFluxoIncremental, AvisosControladorFluxoIncremental>(async (r, token) =>
        {
            ConfiguracaoControladorFluxoIncremental configuracao;
            lock (trava)
            {
                if (!Existe(fluxosIncrementais, r.IdentidadeComponente, out var fluxo)) return AvisosControladorFluxoIncremental.ComponenteNaoEncontrado;
                if (r.Configuracao is null || r.Configuracao.LpmSetPointMax < r.Configuracao.LpmSetPointMin) return AvisosControladorFluxoIncremental.ValorInvalido;
                fluxo.Configuracao = configuracao = r.Configuracao.Clone();
            }
            await bus.Publish(new ConfiguracaoControladorFluxoIncrementalAlterado(r.IdentidadeComponente, configuracao.Clone()), token).ConfigureAwait(false);
            return AvisosControladorFluxoIncremental.Sucesso;
        });
    }

    private void RegistrarFluxosPosicionais()
    {
        Registrar<ObterTodosControladoresFluxo, Result<ControladorFluxo[], AvisosControladorFluxo>>(r =>
            r.Microcontrolador != Identidade
                ? AvisosControladorFluxo.MicrocontroladorNaoEncontrado
                : fluxosPosicionais.Values.Select(Copia).ToArray());
        Registrar<ObterControladorFluxo, Result<ControladorFluxo, AvisosControladorFluxo>>(r =>
            Existe(fluxosPosicionais, r.IdentidadeComponente, out var fluxo) ? Copia(fluxo, r.IncluirConfiguracao) : AvisosControladorFluxo.ComponenteNaoEncontrado);

        RegistrarAsync<AlterarComandoControladorFluxo, AvisosControladorFluxo>(async (r, token) =>
        {
            StatusControladorFluxoAlterado status = null;
            lock (trava)
            {
                if (!Existe(fluxosPosicionais, r.IdentidadeComponente, out var fluxo)) return AvisosControladorFluxo.ComponenteNaoEncontrado;
                float? vazao = r.Comando?.TipoComando switch
                {
                    TipoComandoControladorFluxo.Parar => 0f,
                    TipoComandoControladorFluxo.LitrosPorMinuto when r.Comando.LitrosPorMinuto >= 0 => r.Comando.LitrosPorMinuto,
                    _ => null,
                };
                if (vazao is null) return AvisosControladorFluxo.ValorInvalido;
                fluxo.Comando = r.Comando;
                if (vazao.Value != fluxo.Vazao)
                {
                    fluxo.Vazao = vazao.Value;
                    status = StatusPosicional(fluxo, relogio.GetUtcNow());
                }
            }
            if (status is not null)
                await bus.Publish(status, token).ConfigureAwait(false);
            return AvisosControladorFluxo.Executado;
        });

        Registrar<ConfigurarControladorFluxo, AvisosControladorFluxo>(r =>
        {
            if (!Existe(fluxosPosicionais, r.IdentidadeComponente, out var fluxo)) return AvisosControladorFluxo.ComponenteNaoEncontrado;
            if (r.Configuracao is null || r.Configuracao.LpmSetPointMax < r.Configuracao.LpmSetPointMin) return AvisosControladorFluxo.ValorInvalido;
            fluxo.Configuracao = r.Configuracao.Clone();
            return AvisosControladorFluxo.Sucesso;
        });
    }

    private void RegistrarTeoricos()
    {
        Registrar<ObterControladorFluxoIncrementalTeorico, Result<ControladorFluxoIncrementalTeorico, AvisosControladorFluxoIncrementalTeorico>>(r =>
            r.IdentidadeComponenteTeorico is not null && teoricosFluxoIncremental.TryGetValue(r.IdentidadeComponenteTeorico, out var c)
                ? new ControladorFluxoIncrementalTeorico(r.IdentidadeComponenteTeorico, c.Clone())
                : AvisosControladorFluxoIncrementalTeorico.NaoEncontrado);
        Registrar<ConfigurarControladorFluxoIncrementalTeorico, AvisosControladorFluxoIncrementalTeorico>(r =>
            Guardar(teoricosFluxoIncremental, r.IdentidadeComponenteTeorico, r.Configuracao?.Clone())
                ? AvisosControladorFluxoIncrementalTeorico.Sucesso
                : AvisosControladorFluxoIncrementalTeorico.NaoEncontrado);

        Registrar<ObterControladorFluxoTeorico, Result<ControladorFluxoTeorico, AvisosControladorFluxoTeorico>>(r =>
            r.IdentidadeComponenteTeorico is not null && teoricosFluxo.TryGetValue(r.IdentidadeComponenteTeorico, out var c)
                ? new ControladorFluxoTeorico(r.IdentidadeComponenteTeorico, c.Clone())
                : AvisosControladorFluxoTeorico.NaoEncontrado);
        Registrar<ConfigurarControladorFluxoTeorico, AvisosControladorFluxoTeorico>(r =>
            Guardar(teoricosFluxo, r.IdentidadeComponenteTeorico, r.Configuracao?.Clone())
                ? AvisosControladorFluxoTeorico.Nenhum
                : AvisosControladorFluxoTeorico.NaoEncontrado);

        Registrar<ObterSaidaPonteHTeorica, Result<SaidaPonteHTeorica, AvisosSaidaPonteHTeorica>>(r =>
            r.IdentidadeComponenteTeorico is not null && teoricosPonteH.TryGetValue(r.IdentidadeComponenteTeorico, out var c)
                ? new SaidaPonteHTeorica(r.IdentidadeComponenteTeorico, c)
                : AvisosSaidaPonteHTeorica.NaoEncontrado);
        Registrar<ConfigurarSaidaPonteHTeorica, AvisosSaidaPonteHTeorica>(r =>
            Guardar(teoricosPonteH, r.IdentidadeComponenteTeorico, r.Configuracao) ? AvisosSaidaPonteHTeorica.Ok : AvisosSaidaPonteHTeorica.NaoEncontrado);

        Registrar<ObterSaidaTransistorTeorica, Result<SaidaTransistorTeorica, AvisosSaidaTransistorTeorica>>(r =>
            r.IdentidadeComponenteTeorico is not null && teoricosTransistor.TryGetValue(r.IdentidadeComponenteTeorico, out var c)
                ? new SaidaTransistorTeorica(r.IdentidadeComponenteTeorico, c)
                : AvisosSaidaTransistorTeorica.NaoEncontrado);
        Registrar<ConfigurarSaidaTransistorTeorica, AvisosSaidaTransistorTeorica>(r =>
            Guardar(teoricosTransistor, r.IdentidadeComponenteTeorico, r.Configuracao) ? AvisosSaidaTransistorTeorica.Ok : AvisosSaidaTransistorTeorica.NaoEncontrado);
    }

    private static bool Guardar<T>(Dictionary<IdentidadeComponenteTeorico, T> teoricos, IdentidadeComponenteTeorico id, T configuracao) where T : class
    {
        if (id is null || configuracao is null) return false;
        teoricos[id] = configuracao;
        return true;
    }

    private static StatusControladorFluxoIncrementalAlterado StatusIncremental(Fluxo<ComandoControladorFluxoIncremental, ConfiguracaoControladorFluxoIncremental> fluxo, DateTimeOffset agora)
        => new(fluxo.Identidade, new StatusControladorFluxoIncremental(fluxo.Vazao) { LitrosPorMinutoFiltrado = fluxo.Filtrar(fluxo.Vazao) }, agora, fluxo.Leitura(agora));

    private static StatusControladorFluxoAlterado StatusPosicional(Fluxo<ComandoControladorFluxo, ConfiguracaoControladorFluxo> fluxo, DateTimeOffset agora)
        => new(fluxo.Identidade, new StatusControladorFluxo(fluxo.Vazao), agora, fluxo.Leitura(agora));

    // Replies carry copies, so a caller changing what it got does not change the device.
    private static SaidaPonteH Copia(SaidaPonteH s) => new(s.Identidade, s.Comando, s.Configuracao);

    private static SaidaTransistor Copia(SaidaTransistor s) => new(s.Identidade, s.Comando, s.Configuracao);

    private static ControladorFluxoIncremental Copia(Fluxo<ComandoControladorFluxoIncremental, ConfiguracaoControladorFluxoIncremental> f)
        => Copia(f, true);

    /// <summary>Without the settings when the reader did not ask for them (IncluirConfiguracao false).</summary>
    private static ControladorFluxoIncremental Copia(Fluxo<ComandoControladorFluxoIncremental, ConfiguracaoControladorFluxoIncremental> f, bool configuracao)
        => new(f.Identidade, f.Comando, configuracao ? f.Configuracao.Clone() : null);

    private static ControladorFluxo Copia(Fluxo<ComandoControladorFluxo, ConfiguracaoControladorFluxo> f)
        => Copia(f, true);

    private static ControladorFluxo Copia(Fluxo<ComandoControladorFluxo, ConfiguracaoControladorFluxo> f, bool configuracao)
        => new(f.Identidade, f.Comando, configuracao ? f.Configuracao.Clone() : null);

    /// <summary>A flow controller: its last command, its settings, the flow it delivers, when it was last read and its latest readings.</summary>
    private sealed class Fluxo<TComando, TConfiguracao>(IdentidadeComponente identidade, TComando comando, TConfiguracao configuracao, DateTimeOffset ligado)
    {
        public const int AmostrasFiltro = 3;

        private readonly Queue<float> leituras = new();
        private DateTimeOffset ultimaLeitura = ligado;

        public IdentidadeComponente Identidade { get; } = identidade;

        public TComando Comando { get; set; } = comando;

        public TConfiguracao Configuracao { get; set; } = configuracao;

        public float Vazao { get; set; }

        /// <summary>The flowmeter's filter: the mean of this reading and the ones before it, AmostrasFiltro at most.</summary>
        public float Filtrar(float vazao)
        {
            leituras.Enqueue(vazao);
            while (leituras.Count > AmostrasFiltro)
                leituras.Dequeue();
            return leituras.Average();
        }

        /// <summary>Takes a reading now: the time since the previous one (or since power-on).</summary>
        public TimeSpan Leitura(DateTimeOffset agora)
        {
            TimeSpan intervalo = agora > ultimaLeitura ? agora - ultimaLeitura : TimeSpan.Zero;
            ultimaLeitura = agora;
            return intervalo;
        }
    }
}
