/*
 * Runs a spraying-controller simulation screen. It builds section and product view models from the
 * controller model and turns valves on or off by sending H-bridge or transistor output commands
 * over the bus. While a power button is held, it sends a flow-controller power value.
 * CarregarSecoes must fill Secoes before CarregarStatusSecoes indexes into it, and product loading
 * fills the two valve dictionaries that FuncaoAlterarStatusValvula uses to trace a failed valve
 * back to its product or section. The On...Changed handlers run from the property setters and
 * recompute button enable flags from Status, Manual and SuportaPotencia, while
 * Parametros.PreferenciaTransistor picks the output type both when section valves are looked up
 * and when commands are sent.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.Sensores.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Mathematics.Model.Dimensions;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public abstract partial class ModeloApresentacaoSimulacaoBase
{
    /// <summary>
    /// Subclasses report whether their flow controller takes a power percentage; when false,
    /// OnStatusChanged keeps the manual and power buttons disabled and OnRunStarting disables the
    /// manual button.
    /// </summary>
    protected abstract bool SuportaPotencia { get; }

    protected abstract Task<bool> EnviarComandoControladorFluxo(
        IdentidadeComponente identidadeComponente,
        float litrosPorMinuto,
        bool parar = false);

    /// <summary>
    /// This power overload is the one FuncaoAtualizarFluxoEletronica calls, with the product's
    /// PotenciaTeorica and the default parar = false.
    /// </summary>
    protected abstract Task<bool> EnviarComandoControladorFluxo(
        IdentidadeComponente identidadeComponente,
        Percent potencia,
        bool parar = false);

    /// <summary>
    /// Called once from OnRunStarting; the returned subscription is added to disposables, so it is
    /// released when OnRunFinishing disposes the container.
    /// </summary>
    protected abstract IDisposable RegistrarEventoControladorFluxo();

    /// <summary>
    /// Creates one StatusSecaoControlador per component section, passing its zero-based index, and
    /// swaps in a new read-only collection so the Secoes setter raises a change for the view.
    /// </summary>
    private void CarregarSecoes()
    {
        var novasSecoes = new ObservableCollection<StatusSecaoControlador>();

        for (byte i = 0; i < ModeloControlador.DispositivoControlando.SecoesComponente.Count; i++)
        {
            novasSecoes.Add(new StatusSecaoControlador(i));
        }

        Secoes = new ReadOnlyObservableCollection<StatusSecaoControlador>(novasSecoes);
    }

    /// <summary>
    /// Chooses the product count from the controller type: one product for Manual,
    /// AplicacaoFracionada and Dupla, two for the FluxoDuplo types, three for the TresProdutos
    /// types. A type matching no case leaves Produtos as it was.
    /// </summary>
    private void CarregarProdutos(IdentidadeTipoControladorPulverizacao identidade)
    {
         switch (identidade)
         {
             case IdentidadeTipoControladorPulverizacao.Manual:
             case IdentidadeTipoControladorPulverizacao.AplicacaoFracionada:
             case IdentidadeTipoControladorPulverizacao.Dupla:
                 // Each CarregarProdutoN calls CarregarStatusSecoes, so the per-section valve
                 // dictionary is filled as a side effect of these calls.
                 CarregarProduto1();
                 Produtos = new ReadOnlyObservableCollection<SimulacaoProduto>([Produto1]);
                 break;
             case IdentidadeTipoControladorPulverizacao.ManualFluxoDuplo:
             case IdentidadeTipoControladorPulverizacao.DuplaFluxoDuplo:
                 CarregarProduto1();
                 CarregarProduto2();
                 Produtos = new ReadOnlyObservableCollection<SimulacaoProduto>([Produto1, Produto2]);
                 break;
             case IdentidadeTipoControladorPulverizacao.ManualTresProdutos:
             case IdentidadeTipoControladorPulverizacao.DuplaTresProdutos:
                 CarregarProduto1();
                 CarregarProduto2();
                 CarregarProduto3();
                 Produtos = new ReadOnlyObservableCollection<SimulacaoProduto>([Produto1, Produto2, Produto3]);
                 break;
         }

         // Indexes products by general valve identity so a failed valve command can be traced back
         // to its product; Dictionary.Add throws if two products report the same identity.
         foreach (var item in Produtos)
         {
             if (item.IdentidadeValvulaGeral is not null)
             {
                 valvulaGeralPorProduto.Add(item.IdentidadeValvulaGeral, item);
             }
         }
     }

    /// <summary>
    /// Builds the section view models of one product (1 to 3). For each index i, the editable
    /// section parameter, the section dimensions, the section component and Secoes must all have an
    /// entry at i, or indexing throws. The loop index is zero-based but NumeroSecao is one-based,
    /// so index 0 becomes section 1.
    /// </summary>
    private ReadOnlyObservableCollection<SimulacaoStatusSecao> CarregarStatusSecoes(int numeroProduto)
    {
        var novasSecoes = new ObservableCollection<SimulacaoStatusSecao>();

        for (byte i = 0; i < ModeloControlador.DispositivoControlando.SecoesComponente.Count; i++)
        {
            var parametroSecao = ModeloControlador.ParametrosSecaoEditavel[i];
            var dispositivoSecao = ModeloControlador.DispositivoControlando.Secoes[i];
            var dispositivoComponenteSecao = ModeloControlador.DispositivoControlando.SecoesComponente[i];

            // The section valve comes from a different component slot per output type: for
            // example, product 2 uses ComponenteTeorico3 with transistors and ComponenteTeorico2
            // with an H-bridge.
            var valvulaIdentidade = ModeloControlador.Parametros.PreferenciaTransistor == true ? ObterValvulaTransistor(dispositivoComponenteSecao, numeroProduto) : ObterValvulaPonteH(dispositivoComponenteSecao, numeroProduto);

            // The same screen-level section status object is given to every product's section at
            // this index, so toggling Secoes[i] touches section i of all products.
            StatusSecaoControlador secaoControlador = Secoes[i];

            var secao = new SimulacaoStatusSecao
            {
                IdentidadeValvula = valvulaIdentidade,
                NumeroProduto = numeroProduto,
                NumeroSecao = i + 1,
                Largura = dispositivoSecao.Largura,
                SecaoControlador = secaoControlador,
                ComandoAbrirFecharValvula = ComandoAlterarStatusValvula
            };

            // Only identities with a nonzero Valor are indexed. The same identity reaching Add
            // twice, from another section or product, throws.
            if (valvulaIdentidade is not null && valvulaIdentidade.Valor != 0)
            {
                valvulaPorSecao.Add(valvulaIdentidade, secao);
            }

            // Each section view model is registered for disposal together with the event
            // subscription in OnRunFinishing.
            disposables.Add(secao);

            novasSecoes.Add(secao);
        }

        return new ReadOnlyObservableCollection<SimulacaoStatusSecao>(novasSecoes);
    }

    /// <summary>
    /// Flips Status, whose setter first recomputes the button flags, then opens or closes the
    /// selected product and every section to match the new value.
    /// </summary>
    private void FuncaoAlterarStatusTodasSecoes()
    {
        Status = !Status;
        if (Status is not true) FecharValvulas();
        else AbrirValvulas();
    }

    /// <summary>
    /// An empty dose entry changes nothing. Otherwise only the selected product gets the new dose,
    /// and the define button stays disabled until some handler sets HabilitaDefinirValor again.
    /// </summary>
    private void FuncaoAlterarDose()
    {
        if (NovaDoseTeorica.HasValue is false)
        {
            return;
        }
        ProdutoSelecionado.DoseTeorica = NovaDoseTeorica.Value;
        HabilitaDefinirValor = false;
    }

    /// <summary>
    /// A blank entry is treated as 0. With LpmSetPointMin 2.0 and an entry of 1.5, an error showing
    /// 1.50 and 2.00 appears and nothing is stored. When LpmSetPointMin is null, the lifted
    /// comparison is false, so any value is accepted. An accepted value marks the minimum as
    /// unsaved and shows the save button.
    /// </summary>
    private void FuncaoAlterarVazaoMinima()
    {
        NovaVazaoMinima ??= 0;
        if (NovaVazaoMinima < ProdutoSelecionado.LpmSetPointMin)
        {
            ExibirMensagemVazaoForaDoLimite(alertaMinimo: true,
                                            lpmAlvo: NovaVazaoMinima.Value,
                                            lpmLimite: ProdutoSelecionado.LpmSetPointMin.Value,
                                            produto: ProdutoSelecionado.Nome);
        }
        else
        {
            ProdutoSelecionado.VazaoMinima = NovaVazaoMinima.Value;

            SalvouVazaoMinima = false;
            VisivelSalvarVazaoMinima = true;
            HabilitaDefinirVazaoMinima = false;

            // Runs the maximum entry's change handler, as the NovaVazaoMaxima setter would, after
            // the minimum has changed.
            OnNovaVazaoMaximaChanged();
        }
    }

    /// <summary>
    /// Mirrors the minimum check against LpmSetPointMax, and a null limit again accepts any value.
    /// An accepted maximum is only stored on the product; unlike the minimum, it has no save step.
    /// </summary>
    private void FuncaoAlterarVazaoMaxima()
    {
        NovaVazaoMaxima ??= 0;
        if (NovaVazaoMaxima > ProdutoSelecionado.LpmSetPointMax)
        {
            ExibirMensagemVazaoForaDoLimite(alertaMinimo: false,
                                            lpmAlvo: NovaVazaoMaxima.Value,
                                            lpmLimite: ProdutoSelecionado.LpmSetPointMax.Value,
                                            produto: ProdutoSelecionado.Nome);
        }
        else
        {
            ProdutoSelecionado.VazaoMaxima = NovaVazaoMaxima.Value;

            HabilitaDefinirVazaoMaxima = false;

            OnNovaVazaoMinimaChanged();
        }
    }

    /// <summary>
    /// Cancel aborts. Any other answer copies the selected product's minimum into the parameter for
    /// its number 1, 2 or 3 and then persists the configuration. Another number copies nothing but
    /// still saves. The flags are flipped only after the save completes, so the save button hides
    /// afterwards.
    /// </summary>
    private async Task FuncaoSalvarVazaoMinima()
    {
        var result = await MessageDialog.ShowQuestionAsync(StringsLiquido.SalvarVazaoMinimaConteudo,
                                                           StringsLiquido.SalvarVazaoMinimaTitulo)
                                        .WithSync();

        if (result == MessageDialogResult.Cancel) return;

        switch (ProdutoSelecionado.NumeroProduto)
        {
            case 1:
                ModeloControlador.ParametrosEditaveis.VazaoMinimoP1 = ProdutoSelecionado.VazaoMinima;
                break;
            case 2:
                ModeloControlador.ParametrosEditaveis.VazaoMinimoP2 = ProdutoSelecionado.VazaoMinima;
                break;
            case 3:
                ModeloControlador.ParametrosEditaveis.VazaoMinimoP3 = ProdutoSelecionado.VazaoMinima;
                break;
        }

        await ModeloControlador.SalvarConfiguracao().WithSync();

        SalvouVazaoMinima = true;
        VisivelSalvarVazaoMinima = false;
    }

    /// <summary>
    /// The parameter is the zero-based section index as text. Null, non-numeric, negative or
    /// over-255 values fail byte parsing and are ignored, as are indexes past the last section.
    /// After the toggle, the selected product's theoretical litres per minute is recomputed at the
    /// current simulated speed.
    /// </summary>
    private async Task FuncaoAlterarStatusSecao(object? arg)
    {
        byte secao;

        if (arg is null || !byte.TryParse(arg.ToString(), out secao))
            return;

        if (secao >= Secoes.Count)
            return;

        Secoes[secao].Status = !Secoes[secao].Status;

        ProdutoSelecionado.AtualizarLitrosPorMinutoTeorico(new KilometrePerHour(VelocidadeSimulada));
    }

    /// <summary>
    /// A press sends the signed starting power and a release sends zero; the resulting task is
    /// started without being awaited here.
    /// </summary>
    private void AoAlterarPotenciaPressionado(bool pressionado, int sinal)
    {
        if (pressionado)
            EnviarSinalPotencia(sinal);
        else
            FuncaoPararEnvioPotencia();
    }

    /// <summary>
    /// The sign comes from the button: decrement passes -1, so PotenciaInicial 80 becomes
    /// Percent(-80), and increment gives Percent(80).
    /// </summary>
    private async Task EnviarSinalPotencia(int sinal)
    {
        if (ProdutoSelecionado is null) return;
        Debug.Print($"Enviando Potência: {PotenciaInicial}");

        ProdutoSelecionado.PotenciaTeorica = new Percent(PotenciaInicial * sinal);
        await FuncaoAtualizarFluxoEletronica(ProdutoSelecionado).WithSync();
    }

    /// <summary>
    /// Zeroes the power, waits 400 ms, then sends the zero to the flow controller through the same
    /// path as a press.
    /// </summary>
    private async Task FuncaoPararEnvioPotencia()
    {
        Debug.Print($"Envio de potencia parado: {-1}");
        if (ProdutoSelecionado is null) return;

        ProdutoSelecionado.PotenciaTeorica = new Percent(0f);
        await Task.Delay(400).WithSync();
        await FuncaoAtualizarFluxoEletronica(ProdutoSelecionado).WithSync();
    }

    /// <summary>
    /// Sends nothing unless ComponenteFluxoEletronicoHabilitado is true. Because of
    /// ConfigureAwait(false), whatever follows the send does not resume on the captured context.
    /// </summary>
    private async Task FuncaoAtualizarFluxoEletronica(SimulacaoProduto produto)
    {
        if (ComponenteFluxoEletronicoHabilitado is false)
        {
            return;
        }

        await EnviarComandoControladorFluxo(
            produto.IdentidadeControladorFluxoPrincipal,
            produto.PotenciaTeorica)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Only sets status properties on the selected product and every screen section; it always
    /// returns true.
    /// </summary>
    private bool AbrirValvulas()
    {
        ProdutoSelecionado.Status = true;
        
        foreach (var item in Secoes)
        {
            item.Status = true;
        }
        
        return true;
    }

    /// <summary>
    /// Counterpart of AbrirValvulas that sets the same properties to false and always returns true.
    /// </summary>
    private bool FecharValvulas()
    {
        ProdutoSelecionado.Status = false;
        
        foreach (var item in Secoes)
        {
            item.Status = false;
        }
        
        return true;
    }

    /// <summary>
    /// A null identity is ignored. The transistor or H-bridge path follows the same preference that
    /// was used when the section valves were chosen.
    /// </summary>
    private async Task FuncaoAlterarStatusValvula(bool status, IdentidadeComponente identidadeValvula, bool inverterValvula = false)
    {
        if (identidadeValvula is null) return;

        var taskValvula = ModeloControlador.Parametros.PreferenciaTransistor == true
                              ? AlterarStatusValvulaTransistor(status, identidadeValvula, inverterValvula)
                              : AlterarStatusValvulaPonteH(status, identidadeValvula, inverterValvula);

        var sucesso = await taskValvula.WithSync();
    
        // A failed command marks the product once; the first failure also turns spraying and all
        // sections off and shows an error, later failures do not repeat it.
        if (!sucesso)
        {
            if (valvulaGeralPorProduto.TryGetValue(identidadeValvula, out var produto))
            {
                if (produto.SemComunicacao is false)
                {
                    produto.SemComunicacao = true;
                    Status = false;
                    FecharValvulas();
                    MessageDialog.ShowAsync(
                        StringsLiquido.FalhaValvulaGeralConteudo,
                        StringsLiquido.FalhaValvulaGeralTitulo,
                        Presentation.View.EventLevel.Error,
                        MessageDialogResult.OK).Forget();
                }
            }

            // A section is flagged on every failure of its valve, not just the first one.
            if (valvulaPorSecao.TryGetValue(identidadeValvula, out var secao))
            {
                secao.SemComunicacao = true;
            }
        }
    }

    /// <summary>
    /// The inversion is applied before the command is built. Power stays at 100 and only the two
    /// flags swap between the open and closed states, so status true with inversion sends the
    /// closed pair. Only a Confirmado reply counts as success.
    /// </summary>
    private async Task<bool> AlterarStatusValvulaPonteH(bool status, IdentidadeComponente identidadeValvula, bool inverterValvula = false)
    {
        var statusTratado = inverterValvula ? !status : status;

        var comando = statusTratado
                          ? new ComandoSaidaPonteH(100.0f, true, false)
                          : new ComandoSaidaPonteH(100.0f, false, true);

        var executarComandoResultado = await Bus
                                             .Send(new AlterarComandoSaidaPonteH(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
                                             identidadeValvula, comando))
                                             .WithSync();

        Debug.Print($"Comando Ponte H: {identidadeValvula} | Status: {status} | Result: {executarComandoResultado}");

        return executarComandoResultado == AvisosSaidaPonteH.Confirmado;
    }

    /// <summary>
    /// After inversion the output level is 100 when on and 0 when off: status true with
    /// inverterValvula true sends 0. Only a Confirmado reply counts as success.
    /// </summary>
    private async Task<bool> AlterarStatusValvulaTransistor(
        bool status,
        IdentidadeComponente identidadeValvula,
        bool inverterValvula = false)
    {
        var statusTratado = inverterValvula ? !status : status;

        var comando = new ComandoSaidaTransistor(statusTratado ? 100 : 0);
        
        var executarComandoResultado = await Bus
                  .Send(new AlterarComandoSaidaTransistor(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo, identidadeValvula, comando))
                  .WithSync();

        return executarComandoResultado == AvisosSaidaTransistor.Confirmado;
    }

    /// <summary>
    /// The H-bridge section valve for products 1, 2 and 3 is in slot 0, 2 or 4; any other number
    /// throws.
    /// </summary>
    private IdentidadeComponente ObterValvulaPonteH(DispositivoControlandoComponenteSecao secao, int produto) =>
        produto switch
        {
            1 => secao.ComponenteTeorico0.IdentidadeComponente,
            2 => secao.ComponenteTeorico2.IdentidadeComponente,
            3 => secao.ComponenteTeorico4.IdentidadeComponente,
            _ => throw new ArgumentOutOfRangeException(nameof(produto),
                                                       "Índice deve ser entre 1 e 3.")
        };

    /// <summary>
    /// The transistor section valve for products 1, 2 and 3 is in slot 1, 3 or 5; any other number
    /// throws.
    /// </summary>
    private IdentidadeComponente ObterValvulaTransistor(DispositivoControlandoComponenteSecao secao, int produto) =>
        produto switch
        {
            1 => secao.ComponenteTeorico1.IdentidadeComponente,
            2 => secao.ComponenteTeorico3.IdentidadeComponente,
            3 => secao.ComponenteTeorico5.IdentidadeComponente,
            _ => throw new ArgumentOutOfRangeException(nameof(produto),
                                                       "Índice deve ser entre 1 e 3.")
        };

    /// <summary>
    /// Fills the minimum or maximum template with the target, the limit and the product name. Both
    /// numbers are formatted with two decimals in the current culture, while string.Format itself
    /// uses the invariant culture.
    /// </summary>
    private void ExibirMensagemVazaoForaDoLimite(
        bool alertaMinimo,
        float lpmAlvo,
        float lpmLimite,
        string produto)
    {
        var modoAlerta = alertaMinimo
                             ? StringsLiquido.VazaoForaLimiteMinConteudo
                             : StringsLiquido.VazaoForaLimiteMaxConteudo;

        var conteudo = string.Format(
            CultureInfo.InvariantCulture,
            modoAlerta,
            lpmAlvo.ToString("F2", CultureInfo.CurrentCulture),
            lpmLimite.ToString("F2", CultureInfo.CurrentCulture),
            produto
        );

        MessageDialog.ShowAsync(
            conteudo,
            StringsLiquido.VazaoForaLimiteTitulo,
            Presentation.View.EventLevel.Error).WithSync();
    }

    /// <summary>
    /// While spraying, product switching is disabled. The manual button needs SuportaPotencia, and
    /// the power buttons need SuportaPotencia and Manual as well.
    /// </summary>
    private void OnStatusChanged()
    {
        HabilitaTrocaProduto = !Status;
        HabilitaBotaoManual = SuportaPotencia && Status;
        HabilitaIncrementoPotencia = SuportaPotencia && Manual && Status;
        HabilitaDecrementoPotencia = SuportaPotencia && Manual && Status;
    }

    /// <summary>
    /// Recomputes the power buttons from Manual and Status only and copies Manual to the selected
    /// product. Leaving manual mode sends the product's current PotenciaTeorica to the flow
    /// controller.
    /// </summary>
    private void OnManualChanged()
    {
        HabilitaIncrementoPotencia = Manual && Status;
        HabilitaDecrementoPotencia = Manual && Status;

        if (ProdutoSelecionado is not null)
        {
            ProdutoSelecionado.Manual = Manual;

            if (Manual is false)
            {
                FuncaoAtualizarFluxoEletronica(ProdutoSelecionado);
            }
        }
    }

    /// <summary>
    /// An entry from 0 to 999 inclusive enables the define button; null fails the pattern and
    /// disables it.
    /// </summary>
    private void OnNovaVelocidadeSimuladaChanged()
    {
        HabilitaDefinirValor = NovaVelocidadeSimulada is >= 0 and <= 999;
    }

    /// <summary>
    /// Clamps speed to 0 to 99.9 km/h. A clamp re-enters the setter, which runs this handler again
    /// with the clamped value, and the outer run then finishes with that same value. The selected
    /// product must already be set; OnRunStarting selects it before assigning the speed.
    /// </summary>
    private void OnVelocidadeSimuladaChanged()
    {
        if (VelocidadeSimulada < 0)
        {
            VelocidadeSimulada = 0;
        }

        if (VelocidadeSimulada > 99.9f)
        {
            VelocidadeSimulada = 99.9f;
        }

        HabilitaDecrementoVelocidade = VelocidadeSimulada > 0;
        HabilitaIncrementoVelocidade = VelocidadeSimulada < 99.9f;

        ProdutoSelecionado.AtualizarLitrosPorMinutoTeorico(new KilometrePerHour(VelocidadeSimulada));
    }

    /// <summary>
    /// The held state of the increment button maps to sign +1, and the decrement button below maps
    /// to -1.
    /// </summary>
    private void OnIncrementarPotenciaPressionadoChanged() =>
        AoAlterarPotenciaPressionado(IncrementarPotenciaPressionado, 1);

    private void OnDecrementarPotenciaPressionadoChanged() =>
        AoAlterarPotenciaPressionado(DecrementarPotenciaPressionado, -1);
}
