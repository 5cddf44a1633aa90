using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioEmbarcado.Componentes;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.SessoesDeTrabalho;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;
using Solribex.Threading;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>
/// A liquid controller of one to three products. Each product has a main flow controller (of the
/// kind <see cref="FluxoProdutos"/> gives: incremental or positional), a main valve and a valve per
/// section, in the device slots the screens read. A controller with no products (ISOBUS) only has
/// the position sensor.
/// </summary>
public abstract partial class ControladorLiquido : ModeloControladorPulverizacao
{
    /// <summary>0.1 L/min is the minimum flow these controllers' electronics use for each product.</summary>
    private const float LpmMinimoEletronica = 0.1f;

    private readonly object sync = new();
    private readonly AsyncAutoResetEvent semaphoreStatus = new(true);
    private readonly FluxoProdutos? fluxo;
    private readonly ProdutoLiquido[] produtos;
    private DisposableContainer? disposable;

    private protected ControladorLiquido(Bus bus, SynchronizationContext synchronizationContext, IdentidadeTipoControladorPulverizacao tipo,
        FluxoProdutos? fluxo = null, int quantidadeProdutos = 0) : base(bus, synchronizationContext)
    {
        IdentidadeTipoControlador = ServicoTipoControladorPulverizacao.TipoControlador(tipo);
        this.fluxo = fluxo;
        produtos = Enumerable.Range(1, fluxo == null ? 0 : quantidadeProdutos).Select(numero => new ProdutoLiquido(this, numero)).ToArray();
        foreach (ProdutoLiquido produto in produtos)
            produto.DefinirLpmMinimoEletronica(LpmMinimoEletronica);
    }

    public override async Task<bool> ChecarConfiguracao(CancellationToken cancellationToken)
    {
        Requires.NotNull(DispositivoControlando, nameof(DispositivoControlando));

        if (!await ServicoComponenteSensorPosicao.ChecarComPreciso(Bus, Solicitante, DispositivoControlando.ComponenteTeoricoSensorPosicao, cancellationToken).WithSync())
            return false;
        foreach (ProdutoLiquido produto in produtos)
        {
            if (!await fluxo!.Checar(Bus, Solicitante, produto.Fluxo, cancellationToken).WithSync())
                return false;
            if (!await ServicoComponenteSaidaPonteH.Checar(Bus, Solicitante, produto.Geral, cancellationToken).WithSync())
                return false;
            // Section outputs are checked as H-bridges first, then as transistors; the
            // configuration is rejected only if both kinds fail.
            if (!await ServicoComponenteSaidaPonteH.Checar(Bus, Solicitante, produto.SecoesPonteH, cancellationToken).WithSync()
                && !await ServicoComponenteSaidaTransistor.Checar(Bus, Solicitante, produto.SecoesTransistor, cancellationToken).WithSync())
                return false;
        }

        return true;
    }

    /// <summary>
    /// Assigns the microcontroller's components to the slots: the position sensor, a flow controller
    /// per product (by descending identity), then by descending identity an H-bridge per product for
    /// its main valve, and for the section valves of every product H-bridges when there are enough
    /// left, transistors otherwise.
    /// </summary>
    public override async Task<bool> ConfigurarAutomaticamente(CancellationToken cancellationToken)
    {
        if (DispositivoControlando == null) return false;

        IdentidadeMicrocontrolador identidadeMicrocontrolador = await ServicoSessaoDeTrabalho.ObterMicrocontrolador(Bus, Solicitante, DispositivoControlando.IdentidadeEletronica, cancellationToken).WithSync();

        if (!await ServicoComponenteSensorPosicao.ConfigurarTeoricoComPreciso(Bus, Solicitante, identidadeMicrocontrolador, DispositivoControlando.ComponenteTeoricoSensorPosicao, cancellationToken).WithSync())
            return false;
        if (produtos.Length == 0) return true;
        if (!await fluxo!.ConfigurarTeorico(Bus, Solicitante, identidadeMicrocontrolador, produtos.Select(x => x.Fluxo).ToArray(), cancellationToken).WithSync())
            return false;

        Result<SaidaPonteH[], AvisosSaidaPonteH> cstPonteH = await Bus.Send(new ObterTodasSaidasPonteH(Solicitante), cancellationToken).WithSync();
        if (!cstPonteH.TryGetValue(out SaidaPonteH[]? ponteH, out _) || ponteH.Length < produtos.Length) return false;
        Queue<IdentidadeComponente> pontes = new(ponteH.Select(x => x.Identidade).OrderByDescending(x => x.Valor));
        foreach (ProdutoLiquido produto in produtos)
            produto.Geral.IdentidadeComponente = pontes.Dequeue();

        int valvulasSecao = produtos.Length * DispositivoControlando.SecoesComponente.Count;
        bool transistor = pontes.Count < valvulasSecao;
        Queue<IdentidadeComponente> saidas = pontes;
        if (transistor)
        {
            Result<SaidaTransistor[], AvisosSaidaTransistor> cstTransistor = await Bus.Send(new ObterTodasSaidasTransistor(Solicitante), cancellationToken).WithSync();
            if (!cstTransistor.TryGetValue(out SaidaTransistor[]? transistores, out _) || transistores.Length < valvulasSecao) return false;
            saidas = new(transistores.Select(x => x.Identidade).OrderByDescending(x => x.Valor));
        }

        // The slots of the other kind are cleared, so each section valve has one output.
        foreach (ProdutoLiquido produto in produtos)
            for (int i = 0; i < DispositivoControlando.SecoesComponente.Count; i++)
            {
                produto.SecoesPonteH[i].IdentidadeComponente = transistor ? null : saidas.Dequeue();
                produto.SecoesTransistor[i].IdentidadeComponente = transistor ? saidas.Dequeue() : null;
            }

        return true;
    }

    /// <summary>The flow reading is of a product's flow controller that the model follows now (not paused).</summary>
    internal bool Acompanha(IdentidadeComponente identidade) => Acompanhado(identidade) != null;

    /// <summary>
    /// A flow reading of a product's flow controller: the open sections share it by their width,
    /// the litres used since the previous reading are added to the product's consumption, and the
    /// flow controller and valves are brought to what the editable status asks for.
    /// </summary>
    internal async Task FluxoLido(IdentidadeComponente identidade, float litrosPorMinuto, TimeSpan intervalo, CancellationToken cancellationToken)
    {
        ProdutoLiquido? produto = Acompanhado(identidade);
        if (produto == null) return;

        double larguraAberta = LarguraSecoess.Value;
        for (int i = 0; i < DispositivoControlando.Secoes.Count; i++)
        {
            bool aberta = StatusControladorEditavel.Secoes[i].Status && larguraAberta > 0;
            produto.DefinirVazaoSecao(i, aberta ? (float)(litrosPorMinuto * DispositivoControlando.Secoes[i].Largura.Value / larguraAberta) : 0f);
        }

        lock (sync)
            produto.Consumir(litrosPorMinuto * (float)intervalo.TotalMinutes);

        await fluxo!.Comandar(Bus, DispositivoControlando.Identidade.IdentidadeDispositivo, produto.Indice, produto.LpmTeorico(), cancellationToken).NoSync();
        await produto.AtualizarValvulaGeral().NoSync();
        await produto.AtualizarValvulasSecao().NoSync();
    }

    /// <summary>A flow controller was plugged in: while unconfigured, the model tries to start its electronics again.</summary>
    internal async Task FluxoCadastrado(CancellationToken cancellationToken)
    {
        if (Configurado) return;
        bool config = await InicializarEletronica(cancellationToken).NoSync();
        if (config)
        {
            // Configurado is set on the synchronisation context, only after a successful start.
            await SynchronizationContext.SwitchTo();
            Configurado = true;
        }
    }

    /// <summary>
    /// A flow controller was unplugged: when it is one of this model's, the electronics are started
    /// again, which tells whether they are still complete.
    /// </summary>
    internal async Task FluxoDescadastrado(IdentidadeComponente identidade, CancellationToken cancellationToken)
    {
        // The signal is held only for the check. Reinitialisation below takes the signal itself.
        using (AsyncAutoResetSignal signal = await semaphoreStatus.GetSignalAsync(cancellationToken).NoSync())
            if (!Configurado || !produtos.Any(x => x.Fluxo.IdentidadeComponente == identidade)) return;

        await SynchronizationContext.SwitchTo();
        Configurado = await InicializarEletronica(cancellationToken).WithSync();
    }

    protected override void Dispose(bool disposing)
    {
        // Event registrations are dropped before the signal they may wait on is disposed.
        disposable?.Dispose();
        semaphoreStatus.Dispose();
        base.Dispose(disposing);
    }

    protected override async Task ControladorInicializado(CancellationToken cancellationToken)
    {
        await base.ControladorInicializado(cancellationToken).WithSync();

        // If initialisation fails while a product's flow controller was never obtained,
        // Verify.Operation throws. Controllers kept from an earlier run let startup continue.
        if (Configurado && !await InicializarEletronica(cancellationToken).WithSync())
            Verify.Operation(produtos.All(x => fluxo!.Possui(x.Indice)), StringsLiquido.ComponenteNaoEncontrado);

        // Earlier registrations are disposed first, so a repeated start does not register every
        // handler twice.
        disposable?.Dispose();
        disposable = [];
        foreach (IDisposable registro in fluxo?.Registrar(Bus, this) ?? [])
            disposable.Add(registro);
    }

    protected override async Task ControladorFinalizado(CancellationToken cancellationToken)
    {
        // Handlers are unregistered before the outputs are commanded, so no component event can
        // change them during shutdown.
        disposable?.Dispose();

        await base.ControladorFinalizado(cancellationToken).WithSync();
        if (!Configurado) return;

        // The status is off by now: each product's valves close and its flow controller stops. A
        // product is touched only when its flow controller, main valve and one kind of section
        // outputs are known.
        foreach (ProdutoLiquido produto in produtos)
        {
            if (!fluxo!.Possui(produto.Indice) || produto.SaidaGeral == null || (produto.SaidasPonteH == null && produto.SaidasTransistor == null)) continue;
            await produto.AtualizarValvulaGeral().WithSync();
            await fluxo.Comandar(Bus, DispositivoControlando.Identidade.IdentidadeDispositivo, produto.Indice, null, cancellationToken).WithSync();
            await produto.AtualizarValvulasSecao().WithSync();
        }
    }

    private ProdutoLiquido? Acompanhado(IdentidadeComponente identidade)
        => Pausado ? null : produtos.FirstOrDefault(x => fluxo!.Possui(x.Indice) && x.Fluxo.IdentidadeComponente == identidade);

    private async Task<bool> InicializarEletronica(CancellationToken cancellationToken = default)
    {
        if (!await ServicoComponenteSensorPosicao.ConfigurarComPreciso(Bus, Solicitante, DispositivoControlando.ComponenteTeoricoSensorPosicao, cancellationToken).WithSync())
            return false;

        bool res = true;
        // Holding this signal keeps component lookup and configuration from interleaving with the
        // unregister handler, which takes the same signal. Every product is started, even after
        // one failed.
        using (AsyncAutoResetSignal signal = await semaphoreStatus.GetSignalAsync(cancellationToken).NoSync())
            foreach (ProdutoLiquido produto in produtos)
                res = await produto.Inicializar(fluxo!, cancellationToken).NoSync() && res;
        return res;
    }
}
