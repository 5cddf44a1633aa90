/*
 * Builds up to three product view models from controller parameters, sensor readings, indicators
 * and sensor goals, and fills in fixed defaults where a value is null. Each product gets its flow
 * controller and general valve identities from fixed device component slots. Its section list
 * comes from CarregarStatusSecoes, which also registers the section valves. The screen-wide valve
 * and flow commands are shared by all products. The three loaders differ only in the product
 * number and which P1, P2 or P3 fields they read.
 */
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Maquina.Mensagens.ModuloControlador.Sensores.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public abstract partial class ModeloApresentacaoSimulacaoBase
{
    /// <summary>
    /// The dose comes from the sensor reading first, then the sensor goal's average, then 100.
    /// Missing values default to 1000 for tank capacity, 10 for the minimum tank percentage, and 0
    /// for nozzle count, flows and tank level. A null Largura throws at Value, so the controller
    /// width must be set. Building Secoes registers this product's section valves in
    /// valvulaPorSecao.
    /// </summary>
    private void CarregarProduto1()
    {
        Produto1 = new SimulacaoProduto
        {
            NumeroProduto = 1,
            Nome = ModeloControlador.ParametrosEditaveis.NomeProdutoP1 ?? StringsLiquido.Produto1,
            DoseTeorica = ModeloControlador.Sensores.DoseTeoricaP1 ??
                          ModeloControlador.MetasSensor?.DoseTeoricaP1?.Media ?? 100,
            MetaErroDose = ModeloControlador.MetasSensor?.ErroDaDoseP1 ??
                           new MetaSensor(min: 0, media: 5, max: -10, alarm: 10),
            QuantidadeBicos = (int)(ModeloControlador.Parametros.QuantidadeDeBicosP1 ?? 0),
            TanqueAtual = ModeloControlador.Indicadores.NivelTanqueP1 ?? 0,
            InverterValvula = ModeloControlador.Parametros.InverterValvulaP1 ?? false,
            RetornoCalibrado = ModeloControlador.Parametros.RetornoCalibradoP1 ?? false,
            VazaoMaxima = ModeloControlador.Parametros.VazaoMaximoP1 ?? 0,
            VazaoMinima = ModeloControlador.Parametros.VazaoMinimoP1 ?? 0,
            IdentidadeControladorFluxoPrincipal = ObterIdentidadeFluxoPrincipal(1),
            IdentidadeValvulaGeral = ObterIdentidadeValvulaGeral(1),
            Secoes = CarregarStatusSecoes(1),
            ComandoAlterarStatusValvulaGeral = ComandoAlterarStatusValvula,
            ComandoAtualizarFluxoPrincipal = ComandoAlterarLpmFluxo,
            CapacidadeTanque = ModeloControlador.Parametros.TanqueP1 ?? 1000,
            PorcentagemTanqueMinimo = ModeloControlador.Parametros.PorcentagemNivelTanqueP1 ?? 10,
            Largura = ModeloControlador.Largura!.Value
        };
    }

    /// <summary>
    /// Same construction as product 1, but it reads the P2 fields and uses component slots 3 and 4
    /// for the flow controller and general valve.
    /// </summary>
    private void CarregarProduto2()
    {
        Produto2 = new SimulacaoProduto
        {
            NumeroProduto = 2,
            Nome = ModeloControlador.ParametrosEditaveis.NomeProdutoP2 ?? StringsLiquido.Produto2,
            DoseTeorica = ModeloControlador.Sensores.DoseTeoricaP2 ??
                          ModeloControlador.MetasSensor?.DoseTeoricaP2?.Media ?? 100,
            MetaErroDose = ModeloControlador.MetasSensor?.ErroDaDoseP2 ??
                           new MetaSensor(min: 0, media: 5, max: -10, alarm: 10),
            QuantidadeBicos = (int)(ModeloControlador.Parametros.QuantidadeDeBicosP2 ?? 0),
            TanqueAtual = ModeloControlador.Indicadores.NivelTanqueP2 ?? 0,
            InverterValvula = ModeloControlador.Parametros.InverterValvulaP2 ?? false,
            RetornoCalibrado = ModeloControlador.Parametros.RetornoCalibradoP2 ?? false,
            VazaoMaxima = ModeloControlador.Parametros.VazaoMaximoP2 ?? 0,
            VazaoMinima = ModeloControlador.Parametros.VazaoMinimoP2 ?? 0,
            IdentidadeControladorFluxoPrincipal = ObterIdentidadeFluxoPrincipal(2),
            IdentidadeValvulaGeral = ObterIdentidadeValvulaGeral(2),
            Secoes = CarregarStatusSecoes(2),
            ComandoAlterarStatusValvulaGeral = ComandoAlterarStatusValvula,
            ComandoAtualizarFluxoPrincipal = ComandoAlterarLpmFluxo,
            CapacidadeTanque = ModeloControlador.Parametros.TanqueP2 ?? 1000,
            PorcentagemTanqueMinimo = ModeloControlador.Parametros.PorcentagemNivelTanqueP2 ?? 10,
            Largura = ModeloControlador.Largura!.Value
        };
    }

    /// <summary>
    /// Same construction again, reading the P3 fields and using component slots 5 and 6.
    /// </summary>
    private void CarregarProduto3()
    {
        Produto3 = new SimulacaoProduto
        {
            NumeroProduto = 3,
            Nome = ModeloControlador.ParametrosEditaveis.NomeProdutoP3 ?? StringsLiquido.Produto3,
            DoseTeorica = ModeloControlador.Sensores.DoseTeoricaP3 ??
                          ModeloControlador.MetasSensor?.DoseTeoricaP3?.Media ?? 100,
            MetaErroDose = ModeloControlador.MetasSensor?.ErroDaDoseP3 ??
                           new MetaSensor(min: 0, media: 5, max: -10, alarm: 10),
            QuantidadeBicos = (int)(ModeloControlador.Parametros.QuantidadeDeBicosP3 ?? 0),
            TanqueAtual = ModeloControlador.Indicadores.NivelTanqueP3 ?? 0,
            InverterValvula = ModeloControlador.Parametros.InverterValvulaP3 ?? false,
            RetornoCalibrado = ModeloControlador.Parametros.RetornoCalibradoP3 ?? false,
            VazaoMaxima = ModeloControlador.Parametros.VazaoMaximoP3 ?? 0,
            VazaoMinima = ModeloControlador.Parametros.VazaoMinimoP3 ?? 0,
            IdentidadeControladorFluxoPrincipal = ObterIdentidadeFluxoPrincipal(3),
            IdentidadeValvulaGeral = ObterIdentidadeValvulaGeral(3),
            Secoes = CarregarStatusSecoes(3),
            ComandoAlterarStatusValvulaGeral = ComandoAlterarStatusValvula,
            ComandoAtualizarFluxoPrincipal = ComandoAlterarLpmFluxo,
            CapacidadeTanque = ModeloControlador.Parametros.TanqueP3 ?? 1000,
            PorcentagemTanqueMinimo = ModeloControlador.Parametros.PorcentagemNivelTanqueP3 ?? 10,
            Largura = ModeloControlador.Largura!.Value
        };
    }

    /// <summary>
    /// Flow controllers sit in device-level slots 1, 3 and 5 for products 1, 2 and 3; these slots
    /// belong to the device, not to a section component. Any other number throws.
    /// </summary>
    private IdentidadeComponente ObterIdentidadeFluxoPrincipal(int produto) =>
        produto switch
        {
            1 => ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente,
            2 => ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente,
            3 => ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente,
            _ => throw new ArgumentOutOfRangeException(nameof(produto),
                                                       "Índice deve ser entre 1 e 3.")
        };

    /// <summary>
    /// General valves sit in device-level slots 2, 4 and 6, so product 2 uses ComponenteTeorico4;
    /// any other number throws.
    /// </summary>
    private IdentidadeComponente ObterIdentidadeValvulaGeral(int produto) =>
        produto switch
        {
            1 => ModeloControlador.DispositivoControlando.ComponenteTeorico2.IdentidadeComponente,
            2 => ModeloControlador.DispositivoControlando.ComponenteTeorico4.IdentidadeComponente,
            3 => ModeloControlador.DispositivoControlando.ComponenteTeorico6.IdentidadeComponente,
            _ => throw new ArgumentOutOfRangeException(nameof(produto),
                                                       "Índice deve ser entre 1 e 3.")
        };
}
