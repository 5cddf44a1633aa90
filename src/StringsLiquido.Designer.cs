namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen
    // novamente ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringsLiquido {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringsLiquido() {
        }
        
        /// <summary>
        ///   Retorna a instância da classe ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.StringsLiquido", typeof(StringsLiquido).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipada.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Abastecer.
        /// </summary>
        public static string Abastecer {
            get {
                return ResourceManager.GetString("Abastecer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Abastecer o tanque pulverizador de produto..
        /// </summary>
        public static string AbastecerOTanqueDoProduto {
            get {
                return ResourceManager.GetString("AbastecerOTanqueDoProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Abastecer o tanque pulverizador.
        /// </summary>
        public static string AbastecerTanqueL {
            get {
                return ResourceManager.GetString("AbastecerTanqueL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Abastecimento.
        /// </summary>
        public static string Abastecimento {
            get {
                return ResourceManager.GetString("Abastecimento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Verificando o tanque ..
        /// </summary>
        public static string AbastecimentoCompletarPt1 {
            get {
                return ResourceManager.GetString("AbastecimentoCompletarPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 
        ///Verifique se pressionou o botão Completar Tanque..
        /// </summary>
        public static string AbastecimentoCompletarPt2 {
            get {
                return ResourceManager.GetString("AbastecimentoCompletarPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Adicionar.
        /// </summary>
        public static string Adicionar {
            get {
                return ResourceManager.GetString("Adicionar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Aguarde.
        /// </summary>
        public static string Aguarde {
            get {
                return ResourceManager.GetString("Aguarde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Ajustar nível atual.
        /// </summary>
        public static string AjustarNívelAtual {
            get {
                return ResourceManager.GetString("AjustarNívelAtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alta Prioridade.
        /// </summary>
        public static string AlarmDefinitionsAltaPrioridade {
            get {
                return ResourceManager.GetString("AlarmDefinitionsAltaPrioridade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Baixa Prioridade.
        /// </summary>
        public static string AlarmDefinitionsBaixaPrioridade {
            get {
                return ResourceManager.GetString("AlarmDefinitionsBaixaPrioridade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informativo.
        /// </summary>
        public static string AlarmDefinitionsInformativoPrioridade {
            get {
                return ResourceManager.GetString("AlarmDefinitionsInformativoPrioridade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Média Prioridade.
        /// </summary>
        public static string AlarmDefinitionsMediaPrioridade {
            get {
                return ResourceManager.GetString("AlarmDefinitionsMediaPrioridade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nível de líquido está menor do que a capacidade mínima..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoCapacidadeTanqueMinimaLitrosMsgm {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoCapacidadeTanqueMinimaLitrosMsgm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose baixada...
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoDoseBaixada {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoDoseBaixada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose fora da meta...
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoDoseForaDaMeta {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoDoseForaDaMeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador de fluxo parou de enviar os pulsos..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoErroFluxometro {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoErroFluxometro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Falha ao fechar a válvula reguladora..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoFalhaFecharVálvula {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoFalhaFecharVálvula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Fluxo de calda parado em uma ou mais seções..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoFluxoParado {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoFluxoParado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador mudando de solução gps..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoMudaSolucaoGps {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoMudaSolucaoGps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador perdeu sinal do gps..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoPerdaDeSinalGps {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoPerdaDeSinalGps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sistema calibrado com sucesso..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoSistemaCalibrado {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoSistemaCalibrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque do pulverizador abastecido..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoTanqueAbastecido {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoTanqueAbastecido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Serial de comunicação trabalhando sem comunicação com a válvula reguladora..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoValvulaSemComunicacao {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoValvulaSemComunicacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pressão detectada é menor do que a mínima permitida..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoValvulaSemPressao {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoValvulaSemPressao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão está maior do que a vazão máxima da válvula..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoVazaoMaximaLitrosPorMinuto {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoVazaoMaximaLitrosPorMinuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão está menor do que a vazão mínima da válvula..
        /// </summary>
        public static string AlarmDefinitionsPulverizacaoVazaoMinimaLitrosPorMinuto {
            get {
                return ResourceManager.GetString("AlarmDefinitionsPulverizacaoVazaoMinimaLitrosPorMinuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Qualidade de recepção está abaixo do defino como ideal..
        /// </summary>
        public static string AlarmDefinitionsVeiculoBandeira {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoBandeira", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O trator está fora da trajetória..
        /// </summary>
        public static string AlarmDefinitionsVeiculoDesvioTrajetoria {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoDesvioTrajetoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O trator entrou na borda..
        /// </summary>
        public static string AlarmDefinitionsVeiculoEntrouNaBordadura {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoEntrouNaBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a EletrÃ´nica conectada ao sinal do satélite..
        /// </summary>
        public static string AlarmDefinitionsVeiculoGanhaSinhalGPS {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoGanhaSinhalGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A solução utilizada na correção do sinal do satélite foi alterada..
        /// </summary>
        public static string AlarmDefinitionsVeiculoMudaSolucaoGps {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoMudaSolucaoGps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nenhum..
        /// </summary>
        public static string AlarmDefinitionsVeiculoNenhum {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoNenhum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A eletrônica foi desconectada do sinal do satélite..
        /// </summary>
        public static string AlarmDefinitionsVeiculoPerdaDeSinalGPS {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoPerdaDeSinalGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Recepção do sinal do satélite insuficiente para a operação..
        /// </summary>
        public static string AlarmDefinitionsVeiculoQuantidadeBaixasDeSatelite {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoQuantidadeBaixasDeSatelite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O trator saiu da borda..
        /// </summary>
        public static string AlarmDefinitionsVeiculoSaiuDaBordadura {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoSaiuDaBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A calibragem do sistema foi concluída e os novos parâmetros já estão sendo utilizados..
        /// </summary>
        public static string AlarmDefinitionsVeiculoSistemaCalibrado {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoSistemaCalibrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Olhar resultado de dgps..
        /// </summary>
        public static string AlarmDefinitionsVeiculoTempoProcessamento {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoTempoProcessamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sinal é recebido de uma estação base no terra dentro uma distância de 30 km. A precisão do receptor nesse método está na faixa de 3 dm C 1 m. Note que esse método não está disponível no Canadá em que a coordenada exigida é baseada em uma  “altura elipsoidal ao invés de preço coordenado”..
        /// </summary>
        public static string AlarmDefinitionsVeiculoTipoDeSinalGPS {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoTipoDeSinalGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A velocidade angular (rotação do trator em relação ao implemento) está acima do ajustado..
        /// </summary>
        public static string AlarmDefinitionsVeiculoVelocidadeAngularMaxima {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoVelocidadeAngularMaxima", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A velocidade está acima da máxima configurada para o tipo de aplicação..
        /// </summary>
        public static string AlarmDefinitionsVeiculoVelocidadeMaxima {
            get {
                return ResourceManager.GetString("AlarmDefinitionsVeiculoVelocidadeMaxima", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alarme.
        /// </summary>
        public static string Alarme {
            get {
                return ResourceManager.GetString("Alarme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alarme do tanque.
        /// </summary>
        public static string AlarmeDoTanque {
            get {
                return ResourceManager.GetString("AlarmeDoTanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alarmes.
        /// </summary>
        public static string Alarmes {
            get {
                return ResourceManager.GetString("Alarmes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alarmes do tanque.
        /// </summary>
        public static string AlarmesTanque {
            get {
                return ResourceManager.GetString("AlarmesTanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alta.
        /// </summary>
        public static string AltaPrioridade {
            get {
                return ResourceManager.GetString("AltaPrioridade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alterações salvas com sucesso.
        /// </summary>
        public static string AlteracoesSalvas {
            get {
                return ResourceManager.GetString("AlteracoesSalvas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Ao Centro.
        /// </summary>
        public static string AoCentro {
            get {
                return ResourceManager.GetString("AoCentro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Apagar.
        /// </summary>
        public static string Apagar {
            get {
                return ResourceManager.GetString("Apagar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Apagar linha.
        /// </summary>
        public static string ApagarLinha {
            get {
                return ResourceManager.GetString("ApagarLinha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Aplicação m².
        /// </summary>
        public static string AplicacaoM {
            get {
                return ResourceManager.GetString("AplicacaoM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Aplicativo.
        /// </summary>
        public static string Aplicativo {
            get {
                return ResourceManager.GetString("Aplicativo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a PULVERIZAÇÃO.
        /// </summary>
        public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna1 {
            get {
                return ResourceManager.GetString("ApresentacaoListaDeAlarmesComboBoxDataGridColuna1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a ATIVO.
        /// </summary>
        public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna2 {
            get {
                return ResourceManager.GetString("ApresentacaoListaDeAlarmesComboBoxDataGridColuna2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a ATENÇÃO.
        /// </summary>
        public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna3 {
            get {
                return ResourceManager.GetString("ApresentacaoListaDeAlarmesComboBoxDataGridColuna3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a ERRO.
        /// </summary>
        public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna4 {
            get {
                return ResourceManager.GetString("ApresentacaoListaDeAlarmesComboBoxDataGridColuna4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Buscar por tipo de alerta.
        /// </summary>
        public static string ApresentacaoListaDeAlarmesComboBoxPlaceholder {
            get {
                return ResourceManager.GetString("ApresentacaoListaDeAlarmesComboBoxPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Página 1.
        /// </summary>
        public static string ApresentacaoListaDeAlarmesSeletorPaginaTitulo1 {
            get {
                return ResourceManager.GetString("ApresentacaoListaDeAlarmesSeletorPaginaTitulo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Página 2.
        /// </summary>
        public static string ApresentacaoListaDeAlarmesSeletorPaginaTitulo2 {
            get {
                return ResourceManager.GetString("ApresentacaoListaDeAlarmesSeletorPaginaTitulo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Relatório Geral.
        /// </summary>
        public static string ApresentacaoRelatorioGeral {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioGeral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nome trabalho.
        /// </summary>
        public static string ApresentacaoRelatorioNomeTrab {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioNomeTrab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Inicio da Sessão Atual.
        /// </summary>
        public static string ApresentacaoRelatorioSessaoAtual {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioSessaoAtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Desempenho do trabalho.
        /// </summary>
        public static string ApresentacaoRelatorioSubTituloDesempenho {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioSubTituloDesempenho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Velocidade máxima.
        /// </summary>
        public static string ApresentacaoRelatorioSubTituloTranslado {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioSubTituloTranslado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Velocidade mínima.
        /// </summary>
        public static string ApresentacaoRelatorioSubTituloTranslado1 {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioSubTituloTranslado1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Relatórios.
        /// </summary>
        public static string ApresentacaoRelatorioTitulo {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Velocidade máxima.
        /// </summary>
        public static string ApresentacaoRelatorioVelocidadeMaxima {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioVelocidadeMaxima", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Velocidade média.
        /// </summary>
        public static string ApresentacaoRelatorioVelocidadeMedia {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioVelocidadeMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Velocidade mínima.
        /// </summary>
        public static string ApresentacaoRelatorioVelocidadeMinima {
            get {
                return ResourceManager.GetString("ApresentacaoRelatorioVelocidadeMinima", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Area aplicada.
        /// </summary>
        public static string AreaAplicada {
            get {
                return ResourceManager.GetString("AreaAplicada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área Percorrida.
        /// </summary>
        public static string AreaPercorrida {
            get {
                return ResourceManager.GetString("AreaPercorrida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área Percorrida:.
        /// </summary>
        public static string AreaPercorridaDoisPontos {
            get {
                return ResourceManager.GetString("AreaPercorridaDoisPontos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área Percorrida (Ha).
        /// </summary>
        public static string AreaPercorridaHectare {
            get {
                return ResourceManager.GetString("AreaPercorridaHectare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área Total.
        /// </summary>
        public static string AreaTotal {
            get {
                return ResourceManager.GetString("AreaTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área Total (ha).
        /// </summary>
        public static string AreaTotalHa {
            get {
                return ResourceManager.GetString("AreaTotalHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área Trabalhada.
        /// </summary>
        public static string AreaTrabalhada {
            get {
                return ResourceManager.GetString("AreaTrabalhada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O arquivo selecionado não é um polígono de bordadura.
        /// </summary>
        public static string ArquivoSelecionadoNaoEhPoligono {
            get {
                return ResourceManager.GetString("ArquivoSelecionadoNaoEhPoligono", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O arquivo selecionado não são linhas..
        /// </summary>
        public static string ArquivoSelecionadoNaoSaoLinhas {
            get {
                return ResourceManager.GetString("ArquivoSelecionadoNaoSaoLinhas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a As configurações da aplicação foram salvas.
        /// </summary>
        public static string AsConfiguracoesDaAplicacaoForamSalvas {
            get {
                return ResourceManager.GetString("AsConfiguracoesDaAplicacaoForamSalvas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Até.
        /// </summary>
        public static string Ate {
            get {
                return ResourceManager.GetString("Ate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atenção.
        /// </summary>
        public static string Atencao {
            get {
                return ResourceManager.GetString("Atencao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atual.
        /// </summary>
        public static string Atual {
            get {
                return ResourceManager.GetString("Atual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Automático.
        /// </summary>
        public static string Automático {
            get {
                return ResourceManager.GetString("Automático", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Avancado.
        /// </summary>
        public static string Avancado {
            get {
                return ResourceManager.GetString("Avancado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Baixa.
        /// </summary>
        public static string BaixaPrioridade {
            get {
                return ResourceManager.GetString("BaixaPrioridade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Bandeira.
        /// </summary>
        public static string Bandeira {
            get {
                return ResourceManager.GetString("Bandeira", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Barra de Luz.
        /// </summary>
        public static string BarraDeLuz {
            get {
                return ResourceManager.GetString("BarraDeLuz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Bordadura.
        /// </summary>
        public static string Bordadura {
            get {
                return ResourceManager.GetString("Bordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Cancelar.
        /// </summary>
        public static string Cancelar {
            get {
                return ResourceManager.GetString("Cancelar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Cancelar criação de bordadura.
        /// </summary>
        public static string CancelarCriacaoDeBordadura {
            get {
                return ResourceManager.GetString("CancelarCriacaoDeBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Capacidade.
        /// </summary>
        public static string Capacidade {
            get {
                return ResourceManager.GetString("Capacidade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Capacidade do tanque.
        /// </summary>
        public static string CapacidadeDoTanque {
            get {
                return ResourceManager.GetString("CapacidadeDoTanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Capacidade do tanque (l).
        /// </summary>
        public static string CapacidadeDoTanqueLitros {
            get {
                return ResourceManager.GetString("CapacidadeDoTanqueLitros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Capacidade do tanque pulverizador (L):.
        /// </summary>
        public static string CapacidadePresenteTanqueL {
            get {
                return ResourceManager.GetString("CapacidadePresenteTanqueL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Capacidade total dos tanques.
        /// </summary>
        public static string CapacidadeTotal {
            get {
                return ResourceManager.GetString("CapacidadeTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O tanque encheu com
        ///.
        /// </summary>
        public static string CapacidadeTotalLtPt1 {
            get {
                return ResourceManager.GetString("CapacidadeTotalLtPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a L CAPACIDADE TOTAL DOS TANQUES.
        /// </summary>
        public static string CapacidadeTotalLtPt2 {
            get {
                return ResourceManager.GetString("CapacidadeTotalLtPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Carregando.
        /// </summary>
        public static string Carregando {
            get {
                return ResourceManager.GetString("Carregando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Carregar.
        /// </summary>
        public static string Carregar {
            get {
                return ResourceManager.GetString("Carregar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Em andamento.
        /// </summary>
        public static string ColetaAndamento {
            get {
                return ResourceManager.GetString("ColetaAndamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Finalizada.
        /// </summary>
        public static string ColetaFinalizada {
            get {
                return ResourceManager.GetString("ColetaFinalizada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não iniciada.
        /// </summary>
        public static string ColetaNaoIniciada {
            get {
                return ResourceManager.GetString("ColetaNaoIniciada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Completar.
        /// </summary>
        public static string Completar {
            get {
                return ResourceManager.GetString("Completar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Etapa de navegação não encontrada.
        /// </summary>
        public static string ComponenteNaoEncontrado {
            get {
                return ResourceManager.GetString("ComponenteNaoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a a porta pode ter sido fechada. Erro ao consultar saída analógica..
        /// </summary>
        public static string ComunicacaoSensorAnalogicoErroAoConsultarEntAnal {
            get {
                return ResourceManager.GetString("ComunicacaoSensorAnalogicoErroAoConsultarEntAnal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a erro ao inicializar o sensor de posição de precisão analógico..
        /// </summary>
        public static string ComunicacaoSensorAnalogicoErroInicializacaoSensorPosicaoPrecisoAnalogico {
            get {
                return ResourceManager.GetString("ComunicacaoSensorAnalogicoErroInicializacaoSensorPosicaoPrecisoAnalogico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro ao configurar, a porta pode ter sido fechada. Erro ao abrir porta..
        /// </summary>
        public static string ComunicacaoSensorAnalogicoErroNaConfigurar {
            get {
                return ResourceManager.GetString("ComunicacaoSensorAnalogicoErroNaConfigurar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a não foram encontrados nenhum sensor de posição para conexão..
        /// </summary>
        public static string ComunicacaoSensorAnalogicoErroNenhumSensorPosicaoEncontrado {
            get {
                return ResourceManager.GetString("ComunicacaoSensorAnalogicoErroNenhumSensorPosicaoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a a porta pode ter sido fechada. Erro ao consultar saída analógica..
        /// </summary>
        public static string ComunicacaoSensorAnalogicoPortaFechada {
            get {
                return ResourceManager.GetString("ComunicacaoSensorAnalogicoPortaFechada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurações de Controle Salvas com Sucesso.
        /// </summary>
        public static string ConfigControleSalvaSucesso1 {
            get {
                return ResourceManager.GetString("ConfigControleSalvaSucesso1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro ao Salvar Configurações de Controle.
        /// </summary>
        public static string ConfigControleSalvaSucesso2 {
            get {
                return ResourceManager.GetString("ConfigControleSalvaSucesso2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurações de Controle.
        /// </summary>
        public static string ConfigControleSalvaSucesso3 {
            get {
                return ResourceManager.GetString("ConfigControleSalvaSucesso3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Ação Derivativa.
        /// </summary>
        public static string ConfigControlFluxoIncrementalAcaoDerivativa {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalAcaoDerivativa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador Incremental Automático.
        /// </summary>
        public static string ConfigControlFluxoIncrementalAutomatico {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalAutomatico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atualizar.
        /// </summary>
        public static string ConfigControlFluxoIncrementalBtnAtualizar {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalBtnAtualizar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Calibrar.
        /// </summary>
        public static string ConfigControlFluxoIncrementalBtnCalibrar {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalBtnCalibrar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Calibrar.
        /// </summary>
        public static string ConfigControlFluxoIncrementalBtnCalibrarReal {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalBtnCalibrarReal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Obter.
        /// </summary>
        public static string ConfigControlFluxoIncrementalBtnObterReal {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalBtnObterReal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Restaurar.
        /// </summary>
        public static string ConfigControlFluxoIncrementalBtnRestaurar {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalBtnRestaurar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Voltar.
        /// </summary>
        public static string ConfigControlFluxoIncrementalBtnVoltar {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalBtnVoltar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Constante do Sensor.
        /// </summary>
        public static string ConfigControlFluxoIncrementalConstSensor {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalConstSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sensor Const.:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalConstSensor2 {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalConstSensor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dead Zone / Error Th... 
        /// </summary>
        public static string ConfigControlFluxoIncrementalDeadZoneErrorTh {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalDeadZoneErrorTh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Frequência Filtro.
        /// </summary>
        public static string ConfigControlFluxoIncrementalFreqFiltro {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalFreqFiltro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Incremento Máximo.
        /// </summary>
        public static string ConfigControlFluxoIncrementalIncrementoMaximo {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalIncrementoMaximo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a N.I.:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalLimInf {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalLimInf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a N.I. Desativação:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalLimInfDesativacao {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalLimInfDesativacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Limite Inferior:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalLimitInferior {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalLimitInferior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a N.S.:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalLimpSup {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalLimpSup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a LPM Inicial Mínimo:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalLPMInicialMinimo {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalLPMInicialMinimo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Máximo:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalMaximo {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalMaximo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Média.
        /// </summary>
        public static string ConfigControlFluxoIncrementalMedia {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mínimo:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalMinimo {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalMinimo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mínimo Inicial.
        /// </summary>
        public static string ConfigControlFluxoIncrementalMinimoInicial {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalMinimoInicial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Número de Amostras.
        /// </summary>
        public static string ConfigControlFluxoIncrementalNumeroDeAmostras {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalNumeroDeAmostras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atenção.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPopupAtencao {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPopupAtencao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Fechar.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPopupFechar {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPopupFechar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPopupNao {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPopupNao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Restaurar configurações.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPopupRestaurar {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPopupRestaurar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurações salvas.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPopupSalvas {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPopupSalvas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O controlador de fluxo não pode ser carregado, verif. a comunic.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPopupSemComunicacao {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPopupSemComunicacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sim.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPopupSim {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPopupSim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sucesso.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPopupSucesso {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPopupSucesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tabela de Potência.
        /// </summary>
        public static string ConfigControlFluxoIncrementalPotencia {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalPotencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Quant. Amostras:.
        /// </summary>
        public static string ConfigControlFluxoIncrementalQuantAmostras {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalQuantAmostras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Quantidade Amostras.
        /// </summary>
        public static string ConfigControlFluxoIncrementalQuantAmostras2 {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalQuantAmostras2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador Incremental.
        /// </summary>
        public static string ConfigControlFluxoIncrementalTitulo {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Faixa de Vazão Teórico (L/min)::.
        /// </summary>
        public static string ConfigControlFluxoIncrementalVazaoTeorico {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalVazaoTeorico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a VCOM Filtros.
        /// </summary>
        public static string ConfigControlFluxoIncrementalVCOMFiltros {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalVCOMFiltros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Zona Morta.
        /// </summary>
        public static string ConfigControlFluxoIncrementalZonaMorta {
            get {
                return ResourceManager.GetString("ConfigControlFluxoIncrementalZonaMorta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controle Fluxo Posicional.
        /// </summary>
        public static string ConfigControlFluxoPosicionalTitulo {
            get {
                return ResourceManager.GetString("ConfigControlFluxoPosicionalTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Restaurar.
        /// </summary>
        public static string ConfigOperadorBtnRestaurar {
            get {
                return ResourceManager.GetString("ConfigOperadorBtnRestaurar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Salvar.
        /// </summary>
        public static string ConfigOperadorBtnSalvar {
            get {
                return ResourceManager.GetString("ConfigOperadorBtnSalvar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Voltar.
        /// </summary>
        public static string ConfigOperadorBtnVoltar {
            get {
                return ResourceManager.GetString("ConfigOperadorBtnVoltar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Constante do Sensor.
        /// </summary>
        public static string ConfigOperadorConstanteSensor {
            get {
                return ResourceManager.GetString("ConfigOperadorConstanteSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Const. de Sensor:.
        /// </summary>
        public static string ConfigOperadorConstanteSensor2 {
            get {
                return ResourceManager.GetString("ConfigOperadorConstanteSensor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Faixa de Vazão Teórico (L/min):.
        /// </summary>
        public static string ConfigOperadorFaixaVazaoTeorico {
            get {
                return ResourceManager.GetString("ConfigOperadorFaixaVazaoTeorico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Incremento Máximo:.
        /// </summary>
        public static string ConfigOperadorIncrementoMaximo {
            get {
                return ResourceManager.GetString("ConfigOperadorIncrementoMaximo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Inserir Valor.
        /// </summary>
        public static string ConfigOperadorInserirValor {
            get {
                return ResourceManager.GetString("ConfigOperadorInserirValor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Máximo:.
        /// </summary>
        public static string ConfigOperadorMaximo {
            get {
                return ResourceManager.GetString("ConfigOperadorMaximo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mínima Inicial.
        /// </summary>
        public static string ConfigOperadorMinimaInicial {
            get {
                return ResourceManager.GetString("ConfigOperadorMinimaInicial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mínimo:.
        /// </summary>
        public static string ConfigOperadorMinimo {
            get {
                return ResourceManager.GetString("ConfigOperadorMinimo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nível de Erro de Desligamento.
        /// </summary>
        public static string ConfigOperadorNivelErroDesl {
            get {
                return ResourceManager.GetString("ConfigOperadorNivelErroDesl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nome do Produto.
        /// </summary>
        public static string ConfigOperadorNomeProduto {
            get {
                return ResourceManager.GetString("ConfigOperadorNomeProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tabela de Potência.
        /// </summary>
        public static string ConfigOperadorPotencia {
            get {
                return ResourceManager.GetString("ConfigOperadorPotencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Retorno Calibrado.
        /// </summary>
        public static string ConfigOperadorRetornoCalibrado {
            get {
                return ResourceManager.GetString("ConfigOperadorRetornoCalibrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Operador.
        /// </summary>
        public static string ConfigOperadorTitulo {
            get {
                return ResourceManager.GetString("ConfigOperadorTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a As configurações da Válvula 
        ///.
        /// </summary>
        public static string ConfigsValvulaReguladoraSalvasPt1 {
            get {
                return ResourceManager.GetString("ConfigsValvulaReguladoraSalvasPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a  Reguladora foram salvas..
        /// </summary>
        public static string ConfigsValvulaReguladoraSalvasPt2 {
            get {
                return ResourceManager.GetString("ConfigsValvulaReguladoraSalvasPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configuração Completa.
        /// </summary>
        public static string ConfiguracaoCompleta {
            get {
                return ResourceManager.GetString("ConfiguracaoCompleta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configuração da Antena.
        /// </summary>
        public static string ConfiguracaoDaAntena {
            get {
                return ResourceManager.GetString("ConfiguracaoDaAntena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A dose deve ser diferente de 0 ou vazio..
        /// </summary>
        public static string ConfiguracaoDeFluxoDoOperadorErroDose {
            get {
                return ResourceManager.GetString("ConfiguracaoDeFluxoDoOperadorErroDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nenhum valor pode ser nulo ou negativo.
        /// </summary>
        public static string ConfiguracaoDeFluxoDoOperadorValorNegativo {
            get {
                return ResourceManager.GetString("ConfiguracaoDeFluxoDoOperadorValorNegativo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configuração dos Bicos.
        /// </summary>
        public static string ConfiguracaoDosBicos {
            get {
                return ResourceManager.GetString("ConfiguracaoDosBicos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja cancelar as alterações?.
        /// </summary>
        public static string ConfiguracaoOperacaoPopUpNaoSalvar {
            get {
                return ResourceManager.GetString("ConfiguracaoOperacaoPopUpNaoSalvar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configuração da Ponte H de Guia.
        /// </summary>
        public static string ConfiguracaoPonteHGuia {
            get {
                return ResourceManager.GetString("ConfiguracaoPonteHGuia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configuração da Ponte H de Guia 3D.
        /// </summary>
        public static string ConfiguracaoPonteHGuia3D {
            get {
                return ResourceManager.GetString("ConfiguracaoPonteHGuia3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configuração do Transistor de Guia.
        /// </summary>
        public static string ConfiguracaoTransistorGuia {
            get {
                return ResourceManager.GetString("ConfiguracaoTransistorGuia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configuração do Transistor de Guia 3D.
        /// </summary>
        public static string ConfiguracaoTransistorGuia3D {
            get {
                return ResourceManager.GetString("ConfiguracaoTransistorGuia3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurações da válvula reguladora.
        /// </summary>
        public static string ConfiguracoesDaValvulaReguladora {
            get {
                return ResourceManager.GetString("ConfiguracoesDaValvulaReguladora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurações do tanque.
        /// </summary>
        public static string ConfiguracoesDoTanque {
            get {
                return ResourceManager.GetString("ConfiguracoesDoTanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurar.
        /// </summary>
        public static string Configurar {
            get {
                return ResourceManager.GetString("Configurar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurar o tanque pulverizador.
        /// </summary>
        public static string ConfigurarOTanque {
            get {
                return ResourceManager.GetString("ConfigurarOTanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurar Válvula.
        /// </summary>
        public static string ConfigurarValvula {
            get {
                return ResourceManager.GetString("ConfigurarValvula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Confirmar.
        /// </summary>
        public static string Confirmar {
            get {
                return ResourceManager.GetString("Confirmar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Constante do Fluxômetro.
        /// </summary>
        public static string ConstanteDoFluxometro {
            get {
                return ResourceManager.GetString("ConstanteDoFluxometro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Consulte a tabela para obter o valor coletado do controlador de fluxo..
        /// </summary>
        public static string ConsulteATabelaPt1 {
            get {
                return ResourceManager.GetString("ConsulteATabelaPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Escolha a opção mais próxima.
        /// </summary>
        public static string ConsulteATabelaPt2 {
            get {
                return ResourceManager.GetString("ConsulteATabelaPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 
        ///No campo à esquerda, insira o tempo que você gastou nos testes e no campo à direita insira o volume coletado..
        /// </summary>
        public static string ConsulteATabelaPt3 {
            get {
                return ResourceManager.GetString("ConsulteATabelaPt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Continuar.
        /// </summary>
        public static string Continuar {
            get {
                return ResourceManager.GetString("Continuar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador de Fluxo Avançado.
        /// </summary>
        public static string ControladorDeFluxoAvancado {
            get {
                return ResourceManager.GetString("ControladorDeFluxoAvancado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Corrente Máxima da Válvula:&lt;br&gt;.
        /// </summary>
        public static string CorrenteMaximaDaValvula {
            get {
                return ResourceManager.GetString("CorrenteMaximaDaValvula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Corrente Mínima da Válvula:&lt;br&gt;.
        /// </summary>
        public static string CorrenteMinimaDaValvula {
            get {
                return ResourceManager.GetString("CorrenteMinimaDaValvula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Criar.
        /// </summary>
        public static string Criar {
            get {
                return ResourceManager.GetString("Criar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Curva AB.
        /// </summary>
        public static string CurvaAB {
            get {
                return ResourceManager.GetString("CurvaAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Curva Livre.
        /// </summary>
        public static string CurvaLivre {
            get {
                return ResourceManager.GetString("CurvaLivre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dados.
        /// </summary>
        public static string Dados {
            get {
                return ResourceManager.GetString("Dados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Data.
        /// </summary>
        public static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Data da ocorrência:.
        /// </summary>
        public static string DataDaOcorrencia {
            get {
                return ResourceManager.GetString("DataDaOcorrencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a De.
        /// </summary>
        public static string De {
            get {
                return ResourceManager.GetString("De", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Defina a vazão do bico.
        /// </summary>
        public static string DefinaAVazaoDoBico {
            get {
                return ResourceManager.GetString("DefinaAVazaoDoBico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Definir.
        /// </summary>
        public static string Definir {
            get {
                return ResourceManager.GetString("Definir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Definir Potência:.
        /// </summary>
        public static string DefinirPotencia {
            get {
                return ResourceManager.GetString("DefinirPotencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a De Pressão/L/min:.
        /// </summary>
        public static string DePressaoLMin {
            get {
                return ResourceManager.GetString("DePressaoLMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja apagar a linha selecionada?.
        /// </summary>
        public static string DesejaApagarALinhaSelecionada {
            get {
                return ResourceManager.GetString("DesejaApagarALinhaSelecionada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja atualizar o valor da vazão do bico?.
        /// </summary>
        public static string DesejaAtualizarValorVazaoDoBico {
            get {
                return ResourceManager.GetString("DesejaAtualizarValorVazaoDoBico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja cancelar a bordadura?.
        /// </summary>
        public static string DesejaCancelarABordadura {
            get {
                return ResourceManager.GetString("DesejaCancelarABordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja continuar?.
        /// </summary>
        public static string DesejaContinuar {
            get {
                return ResourceManager.GetString("DesejaContinuar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja marcar o ponto A?.
        /// </summary>
        public static string DesejaMarcarPontoA {
            get {
                return ResourceManager.GetString("DesejaMarcarPontoA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja marcar o ponto B?.
        /// </summary>
        public static string DesejaMarcarPontoB {
            get {
                return ResourceManager.GetString("DesejaMarcarPontoB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja salvar e usar as configurações 
        ///.
        /// </summary>
        public static string DesejaSalvarPt1 {
            get {
                return ResourceManager.GetString("DesejaSalvarPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Válvula Reguladora recentemente configuradas?.
        /// </summary>
        public static string DesejaSalvarPt2 {
            get {
                return ResourceManager.GetString("DesejaSalvarPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja terminar a gravação da bordadura?.
        /// </summary>
        public static string DesejaTerminarDeCriarBordadura {
            get {
                return ResourceManager.GetString("DesejaTerminarDeCriarBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja terminar a gravação da curva livre?.
        /// </summary>
        public static string DesejaTerminarGravarCurvaLivre {
            get {
                return ResourceManager.GetString("DesejaTerminarGravarCurvaLivre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Desempenho do trabalho.
        /// </summary>
        public static string DesempenhoDoTrabalho {
            get {
                return ResourceManager.GetString("DesempenhoDoTrabalho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deslocamento da antena.
        /// </summary>
        public static string DeslocamentoAntena {
            get {
                return ResourceManager.GetString("DeslocamentoAntena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Direita.
        /// </summary>
        public static string Direita {
            get {
                return ResourceManager.GetString("Direita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dispositivo.
        /// </summary>
        public static string Dispositivo {
            get {
                return ResourceManager.GetString("Dispositivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Distância Aplicada.
        /// </summary>
        public static string DistanciaAplicada {
            get {
                return ResourceManager.GetString("DistanciaAplicada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Distância Aplicada (Km).
        /// </summary>
        public static string DistanciaAplicadaKm {
            get {
                return ResourceManager.GetString("DistanciaAplicadaKm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Distância da Bandeira:.
        /// </summary>
        public static string DistanciaBandeira {
            get {
                return ResourceManager.GetString("DistanciaBandeira", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada.
        /// </summary>
        public static string DistânciaBandeira {
            get {
                return ResourceManager.GetString("DistânciaBandeira", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Distância Percorrida.
        /// </summary>
        public static string DistanciaPercorrida {
            get {
                return ResourceManager.GetString("DistanciaPercorrida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Distância Percorrida (Km).
        /// </summary>
        public static string DistanciaPercorridaKm {
            get {
                return ResourceManager.GetString("DistanciaPercorridaKm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Do dia.
        /// </summary>
        public static string DoDia {
            get {
                return ResourceManager.GetString("DoDia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 01:.
        /// </summary>
        public static string Dose01 {
            get {
                return ResourceManager.GetString("Dose01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 02:.
        /// </summary>
        public static string Dose02 {
            get {
                return ResourceManager.GetString("Dose02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 03:.
        /// </summary>
        public static string Dose03 {
            get {
                return ResourceManager.GetString("Dose03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 1 (L):.
        /// </summary>
        public static string Dose1L {
            get {
                return ResourceManager.GetString("Dose1L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 1 (L/ha):.
        /// </summary>
        public static string Dose1LHa {
            get {
                return ResourceManager.GetString("Dose1LHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 2 (L):.
        /// </summary>
        public static string Dose2L {
            get {
                return ResourceManager.GetString("Dose2L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 2 (L/ha):.
        /// </summary>
        public static string Dose2LHa {
            get {
                return ResourceManager.GetString("Dose2LHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 3 (L):.
        /// </summary>
        public static string Dose3L {
            get {
                return ResourceManager.GetString("Dose3L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose 3 (L/ha):.
        /// </summary>
        public static string Dose3LHa {
            get {
                return ResourceManager.GetString("Dose3LHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose (L):.
        /// </summary>
        public static string DoseL {
            get {
                return ResourceManager.GetString("DoseL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose Real.
        /// </summary>
        public static string DoseReal {
            get {
                return ResourceManager.GetString("DoseReal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose Real(Kg/Ha):.
        /// </summary>
        public static string DoseRealKgHa {
            get {
                return ResourceManager.GetString("DoseRealKgHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose Real(L/Ha):.
        /// </summary>
        public static string DoseRealLHa {
            get {
                return ResourceManager.GetString("DoseRealLHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Doses.
        /// </summary>
        public static string Doses {
            get {
                return ResourceManager.GetString("Doses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose Teórica.
        /// </summary>
        public static string DoseTeorica {
            get {
                return ResourceManager.GetString("DoseTeorica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose Teórica(L/Ha):.
        /// </summary>
        public static string DoseTeoricaLHa {
            get {
                return ResourceManager.GetString("DoseTeoricaLHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Do tanque.
        /// </summary>
        public static string DoTanque {
            get {
                return ResourceManager.GetString("DoTanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dúvida.
        /// </summary>
        public static string Duvida {
            get {
                return ResourceManager.GetString("Duvida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Transporte em andamento.
        /// </summary>
        public static string EmTranslado {
            get {
                return ResourceManager.GetString("EmTranslado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro.
        /// </summary>
        public static string Erro {
            get {
                return ResourceManager.GetString("Erro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Um erro ocorreu ao gerar a camada de sombreamento da bordadura..
        /// </summary>
        public static string ErroAoCriarLayer {
            get {
                return ResourceManager.GetString("ErroAoCriarLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alarme de Dose.
        /// </summary>
        public static string ErroDaDose {
            get {
                return ResourceManager.GetString("ErroDaDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro. Por favor, defina as doses antes de iniciar a aplicação..
        /// </summary>
        public static string ErroDoseNegativaAplicacao {
            get {
                return ResourceManager.GetString("ErroDoseNegativaAplicacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Um erro aconteceu ao marcar o ponto B. Certifique-se de que possui sinal de GPS..
        /// </summary>
        public static string ErroMarcandoPontoB {
            get {
                return ResourceManager.GetString("ErroMarcandoPontoB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro na dose.
        /// </summary>
        public static string ErroNaDose {
            get {
                return ResourceManager.GetString("ErroNaDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro ao obter configuração do controlador de pulverização.
        /// </summary>
        public static string ErroObtendoConfiguracao {
            get {
                return ResourceManager.GetString("ErroObtendoConfiguracao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro ao salvar.
        /// </summary>
        public static string ErroSalvar {
            get {
                return ResourceManager.GetString("ErroSalvar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Escolha a dose (L/Ha).
        /// </summary>
        public static string EscolhaADoseLHa {
            get {
                return ResourceManager.GetString("EscolhaADoseLHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Esquerda.
        /// </summary>
        public static string Esquerda {
            get {
                return ResourceManager.GetString("Esquerda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Estabelecer.
        /// </summary>
        public static string Estabelecer {
            get {
                return ResourceManager.GetString("Estabelecer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Estabilizando.
        /// </summary>
        public static string Estabilizando {
            get {
                return ResourceManager.GetString("Estabilizando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Esteira.
        /// </summary>
        public static string Esteira {
            get {
                return ResourceManager.GetString("Esteira", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Telemetria Sprayer nÃ£o encontrada na lista.
        /// </summary>
        public static string FalhaAoObterTelemetrias {
            get {
                return ResourceManager.GetString("FalhaAoObterTelemetrias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Falha com o controlador de fluxo.
        /// </summary>
        public static string FalhaControladorFluxo {
            get {
                return ResourceManager.GetString("FalhaControladorFluxo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Falha::.
        /// </summary>
        public static string FalhaControladorFluxoTitulo {
            get {
                return ResourceManager.GetString("FalhaControladorFluxoTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Numero de tentativas de ligar a seção excedida.
        /// </summary>
        public static string FalhaExecutarSecaoConteudo {
            get {
                return ResourceManager.GetString("FalhaExecutarSecaoConteudo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Falha ao ligar.
        /// </summary>
        public static string FalhaExecutarSecaoTitulo {
            get {
                return ResourceManager.GetString("FalhaExecutarSecaoTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Número de tentativas de ligar / desligar todas as seções excedida.
        /// </summary>
        public static string FalhaExecutarTodasSecoesConteudo {
            get {
                return ResourceManager.GetString("FalhaExecutarTodasSecoesConteudo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Número de tentativas de ligar / desligar a válvula geral excedida.
        /// </summary>
        public static string FalhaValvulaGeralConteudo {
            get {
                return ResourceManager.GetString("FalhaValvulaGeralConteudo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Falha ao ligar / desligar válvula geral.
        /// </summary>
        public static string FalhaValvulaGeralTitulo {
            get {
                return ResourceManager.GetString("FalhaValvulaGeralTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Fechar.
        /// </summary>
        public static string Fechar {
            get {
                return ResourceManager.GetString("Fechar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Finalizar.
        /// </summary>
        public static string Finalizar {
            get {
                return ResourceManager.GetString("Finalizar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Fluxo (L/m):.
        /// </summary>
        public static string FluxoLM {
            get {
                return ResourceManager.GetString("FluxoLM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Geral.
        /// </summary>
        public static string Geral {
            get {
                return ResourceManager.GetString("Geral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Gerar.
        /// </summary>
        public static string Gerar {
            get {
                return ResourceManager.GetString("Gerar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Gerenciar.
        /// </summary>
        public static string Gerenciar {
            get {
                return ResourceManager.GetString("Gerenciar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Gerenciador de alarmes.
        /// </summary>
        public static string GerenciarAB {
            get {
                return ResourceManager.GetString("GerenciarAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Hora.
        /// </summary>
        public static string Hora {
            get {
                return ResourceManager.GetString("Hora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Horário da ocorrência:.
        /// </summary>
        public static string HorarioDaOcorrencia {
            get {
                return ResourceManager.GetString("HorarioDaOcorrencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo Trabalhado.
        /// </summary>
        public static string HorasTrabalhadas {
            get {
                return ResourceManager.GetString("HorasTrabalhadas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível obter a identidade do trabalho.
        /// </summary>
        public static string IdentidadeDoTrabalhoInvalida {
            get {
                return ResourceManager.GetString("IdentidadeDoTrabalhoInvalida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Implemento.
        /// </summary>
        public static string Implemento {
            get {
                return ResourceManager.GetString("Implemento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Importar.
        /// </summary>
        public static string Importar {
            get {
                return ResourceManager.GetString("Importar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Importar AB.
        /// </summary>
        public static string ImportarAB {
            get {
                return ResourceManager.GetString("ImportarAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Importar arquivos.
        /// </summary>
        public static string ImportarArquivos {
            get {
                return ResourceManager.GetString("ImportarArquivos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Importar Bordadura.
        /// </summary>
        public static string ImportarBordadura {
            get {
                return ResourceManager.GetString("ImportarBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Importar Linhas.
        /// </summary>
        public static string ImportarLinhas {
            get {
                return ResourceManager.GetString("ImportarLinhas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área efetiva.
        /// </summary>
        public static string IndicadorAreaEfetiva {
            get {
                return ResourceManager.GetString("IndicadorAreaEfetiva", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área estimada.
        /// </summary>
        public static string IndicadorAreaEstimada {
            get {
                return ResourceManager.GetString("IndicadorAreaEstimada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área trabalhada.
        /// </summary>
        public static string IndicadorAreaTrabalhada {
            get {
                return ResourceManager.GetString("IndicadorAreaTrabalhada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Indicadores.
        /// </summary>
        public static string Indicadores {
            get {
                return ResourceManager.GetString("Indicadores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento efetivo.
        /// </summary>
        public static string IndicadorRendimentoEfetivo {
            get {
                return ResourceManager.GetString("IndicadorRendimentoEfetivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento gerencial.
        /// </summary>
        public static string IndicadorRendimentoGerencial {
            get {
                return ResourceManager.GetString("IndicadorRendimentoGerencial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento global.
        /// </summary>
        public static string IndicadorRendimentoGlobal {
            get {
                return ResourceManager.GetString("IndicadorRendimentoGlobal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento operacional.
        /// </summary>
        public static string IndicadorRendimentoOperacional {
            get {
                return ResourceManager.GetString("IndicadorRendimentoOperacional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento qualidade.
        /// </summary>
        public static string IndicadorRendimentoQualidade {
            get {
                return ResourceManager.GetString("IndicadorRendimentoQualidade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento Total.
        /// </summary>
        public static string IndicadorRendimentoTotal {
            get {
                return ResourceManager.GetString("IndicadorRendimentoTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento trabalhado.
        /// </summary>
        public static string IndicadorRendimentoTrabalhado {
            get {
                return ResourceManager.GetString("IndicadorRendimentoTrabalhado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo trabalhado.
        /// </summary>
        public static string IndicadorTempoTrabalhado {
            get {
                return ResourceManager.GetString("IndicadorTempoTrabalhado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Total Aplicado(Kg).
        /// </summary>
        public static string IndicadorTotalAplicadoP1 {
            get {
                return ResourceManager.GetString("IndicadorTotalAplicadoP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Total Aplicado(L).
        /// </summary>
        public static string IndicadorTotalAplicadoP2 {
            get {
                return ResourceManager.GetString("IndicadorTotalAplicadoP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Total Aplicado(Kg).
        /// </summary>
        public static string IndicadorTotalAplicadoP3 {
            get {
                return ResourceManager.GetString("IndicadorTotalAplicadoP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informações.
        /// </summary>
        public static string Informacao {
            get {
                return ResourceManager.GetString("Informacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informação da antena.
        /// </summary>
        public static string InformacaoDaAntena {
            get {
                return ResourceManager.GetString("InformacaoDaAntena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a informação do sistema.
        /// </summary>
        public static string InformacaoDoSistema {
            get {
                return ResourceManager.GetString("InformacaoDoSistema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informações do sistema.
        /// </summary>
        public static string InformacoesDoSistema {
            get {
                return ResourceManager.GetString("InformacoesDoSistema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informações do trabalho.
        /// </summary>
        public static string InformacoesDoTrabalho {
            get {
                return ResourceManager.GetString("InformacoesDoTrabalho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informe a dose.
        /// </summary>
        public static string InformeDoseTeorica {
            get {
                return ResourceManager.GetString("InformeDoseTeorica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informe a velocidade simulada.
        /// </summary>
        public static string InformeVelocidadeSimulada {
            get {
                return ResourceManager.GetString("InformeVelocidadeSimulada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Iniciar.
        /// </summary>
        public static string Iniciar {
            get {
                return ResourceManager.GetString("Iniciar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Iniciar a coleta do controlador de fluxo 
        ///.
        /// </summary>
        public static string IniciarAColetaPt1 {
            get {
                return ResourceManager.GetString("IniciarAColetaPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a caso não use essa ferramenta..
        /// </summary>
        public static string IniciarAColetaPt2 {
            get {
                return ResourceManager.GetString("IniciarAColetaPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Iniciar bordadura.
        /// </summary>
        public static string IniciarBordadura {
            get {
                return ResourceManager.GetString("IniciarBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Insira o nome.
        /// </summary>
        public static string InsiraONome {
            get {
                return ResourceManager.GetString("InsiraONome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Insira o nome do produto.
        /// </summary>
        public static string InsiraONomeDoProduto {
            get {
                return ResourceManager.GetString("InsiraONomeDoProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Insira o valor.
        /// </summary>
        public static string InsiraOValor {
            get {
                return ResourceManager.GetString("InsiraOValor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Insira o valor da dose.
        /// </summary>
        public static string InsiraOValorDaDose {
            get {
                return ResourceManager.GetString("InsiraOValorDaDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Insira a qtde do produto.
        /// </summary>
        public static string InsiraQtdeProduto {
            get {
                return ResourceManager.GetString("InsiraQtdeProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Insira o valor.
        /// </summary>
        public static string InsiraValor {
            get {
                return ResourceManager.GetString("InsiraValor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Instalação.
        /// </summary>
        public static string Instalacao {
            get {
                return ResourceManager.GetString("Instalacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Instalar.
        /// </summary>
        public static string Instalar {
            get {
                return ResourceManager.GetString("Instalar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Intervalo.
        /// </summary>
        public static string Intervalo {
            get {
                return ResourceManager.GetString("Intervalo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Inverter válvula geral.
        /// </summary>
        public static string InverterValvulaGeral {
            get {
                return ResourceManager.GetString("InverterValvulaGeral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Largura Da.
        /// </summary>
        public static string LarguraDa {
            get {
                return ResourceManager.GetString("LarguraDa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Largura borda aplicação.
        /// </summary>
        public static string LarguraDaAplicacaoM {
            get {
                return ResourceManager.GetString("LarguraDaAplicacaoM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Largura de aplicação.
        /// </summary>
        public static string LarguraTrabalho {
            get {
                return ResourceManager.GetString("LarguraTrabalho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a desvio padrão.
        /// </summary>
        public static string LegendaDesvioPadrao {
            get {
                return ResourceManager.GetString("LegendaDesvioPadrao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a intervalos iguais.
        /// </summary>
        public static string LegendaIntervalosIguais {
            get {
                return ResourceManager.GetString("LegendaIntervalosIguais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a quantis.
        /// </summary>
        public static string LegendaQuantis {
            get {
                return ResourceManager.GetString("LegendaQuantis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a quebras naturais.
        /// </summary>
        public static string LegendaQuebrasNaturais {
            get {
                return ResourceManager.GetString("LegendaQuebrasNaturais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Legendas.
        /// </summary>
        public static string Legendas {
            get {
                return ResourceManager.GetString("Legendas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Legendas Sensores.
        /// </summary>
        public static string LegendasSensores {
            get {
                return ResourceManager.GetString("LegendasSensores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Limpar.
        /// </summary>
        public static string Limpar {
            get {
                return ResourceManager.GetString("Limpar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Linha.
        /// </summary>
        public static string Linha {
            get {
                return ResourceManager.GetString("Linha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Lista de alarmes.
        /// </summary>
        public static string ListaDeAlarmes {
            get {
                return ResourceManager.GetString("ListaDeAlarmes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Litros.
        /// </summary>
        public static string Litros {
            get {
                return ResourceManager.GetString("Litros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Litros por minuto.
        /// </summary>
        public static string LitrosPorMinuto {
            get {
                return ResourceManager.GetString("LitrosPorMinuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão atual dos Bicos (L/min).
        /// </summary>
        public static string LitrosPorMinutoAtual {
            get {
                return ResourceManager.GetString("LitrosPorMinutoAtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Litros por minuto:.
        /// </summary>
        public static string LitrosPorMinutoDoisPontos {
            get {
                return ResourceManager.GetString("LitrosPorMinutoDoisPontos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Litros restantes.
        /// </summary>
        public static string LitrosRestantes {
            get {
                return ResourceManager.GetString("LitrosRestantes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a LPM Atual:.
        /// </summary>
        public static string LPMAtual {
            get {
                return ResourceManager.GetString("LPMAtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a LPM Médio.
        /// </summary>
        public static string LPMMedio {
            get {
                return ResourceManager.GetString("LPMMedio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a LPM Teórico.
        /// </summary>
        public static string LPMTeorico {
            get {
                return ResourceManager.GetString("LPMTeorico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mais.
        /// </summary>
        public static string Mais {
            get {
                return ResourceManager.GetString("Mais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a manobra.
        /// </summary>
        public static string manobra {
            get {
                return ResourceManager.GetString("manobra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Manual.
        /// </summary>
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Manutenção.
        /// </summary>
        public static string Manutencao {
            get {
                return ResourceManager.GetString("Manutencao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mapa.
        /// </summary>
        public static string Mapa {
            get {
                return ResourceManager.GetString("Mapa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mapa do trabalho.
        /// </summary>
        public static string MapaDoTrabalho {
            get {
                return ResourceManager.GetString("MapaDoTrabalho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mapa.
        /// </summary>
        public static string MapaTitulo {
            get {
                return ResourceManager.GetString("MapaTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mapa do Trabalho.
        /// </summary>
        public static string MapaTrabalho {
            get {
                return ResourceManager.GetString("MapaTrabalho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Marcar ponto A.
        /// </summary>
        public static string MarcarPontoA {
            get {
                return ResourceManager.GetString("MarcarPontoA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Marcar ponto B.
        /// </summary>
        public static string MarcarPontoB {
            get {
                return ResourceManager.GetString("MarcarPontoB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Média de coletas:.
        /// </summary>
        public static string MediaColetas {
            get {
                return ResourceManager.GetString("MediaColetas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Média (MA).
        /// </summary>
        public static string MediaPrioridade {
            get {
                return ResourceManager.GetString("MediaPrioridade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Menos.
        /// </summary>
        public static string Menos {
            get {
                return ResourceManager.GetString("Menos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você deseja mesmo fazer isso?.
        /// </summary>
        public static string MensagemLimpar {
            get {
                return ResourceManager.GetString("MensagemLimpar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dispositivo não encontrado.
        /// </summary>
        public static string ModeloApresentacaoRelatorioSessaoDispositivoNaoEncontrada {
            get {
                return ResourceManager.GetString("ModeloApresentacaoRelatorioSessaoDispositivoNaoEncontrada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível obter a sessão de dispositvo para manipular o tanque..
        /// </summary>
        public static string ModeloConfiguracaoTanqueErroObtendoSessaoDispositivo {
            get {
                return ResourceManager.GetString("ModeloConfiguracaoTanqueErroObtendoSessaoDispositivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Distancia da esquerda é menor que a distância da direita..
        /// </summary>
        public static string ModeloMapaDoTrabalhoDistanciaEsquerdaMenorQueDireita {
            get {
                return ResourceManager.GetString("ModeloMapaDoTrabalhoDistanciaEsquerdaMenorQueDireita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível cadastrar o mapa: .
        /// </summary>
        public static string ModeloMapaDoTrabalhoNaoPossivelCadastrarMapa {
            get {
                return ResourceManager.GetString("ModeloMapaDoTrabalhoNaoPossivelCadastrarMapa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível descadastrar o mapa: .
        /// </summary>
        public static string ModeloMapaDoTrabalhoNaoPossivelDescadastrarMapa {
            get {
                return ResourceManager.GetString("ModeloMapaDoTrabalhoNaoPossivelDescadastrarMapa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível obter a sessão do dispositivo..
        /// </summary>
        public static string ModeloMapaDoTrabalhoNaoPossivelObterSessaoDispositivo {
            get {
                return ResourceManager.GetString("ModeloMapaDoTrabalhoNaoPossivelObterSessaoDispositivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Mostrar.
        /// </summary>
        public static string Mostrar {
            get {
                return ResourceManager.GetString("Mostrar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Motor.
        /// </summary>
        public static string Motor {
            get {
                return ResourceManager.GetString("Motor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não.
        /// </summary>
        public static string Nao {
            get {
                return ResourceManager.GetString("Nao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível marcar o ponto B. Certifique de que o ponto A foi marcado..
        /// </summary>
        public static string NaoEPossivelMarcarPontoB {
            get {
                return ResourceManager.GetString("NaoEPossivelMarcarPontoB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível fazer o cadastro do Mapa 
        ///.
        /// </summary>
        public static string NaoFoiPossivelCadastrarOMapa {
            get {
                return ResourceManager.GetString("NaoFoiPossivelCadastrarOMapa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível fazer o Descarregamento do Mapa 
        ///.
        /// </summary>
        public static string NaoFoiPossivelDescadastratOMapa {
            get {
                return ResourceManager.GetString("NaoFoiPossivelDescadastratOMapa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível obter a identidade do trabalho..
        /// </summary>
        public static string NaoFoiPossivelObterAIdentidadeDoTrabalho {
            get {
                return ResourceManager.GetString("NaoFoiPossivelObterAIdentidadeDoTrabalho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível obter a sessão do Dispositivo 
        ///.
        /// </summary>
        public static string NaoFoiPossivelObterASessaoDoDispositivo {
            get {
                return ResourceManager.GetString("NaoFoiPossivelObterASessaoDoDispositivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não recebeu o controlador de pulverização.
        /// </summary>
        public static string NaoRecebeuControladorPulverizacao {
            get {
                return ResourceManager.GetString("NaoRecebeuControladorPulverizacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você não salvou os resultados da calibração. Deseja.
        /// </summary>
        public static string NaoSalvouCalibracaoPt1 {
            get {
                return ResourceManager.GetString("NaoSalvouCalibracaoPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a salvar agora?
        ///
        ///.
        /// </summary>
        public static string NaoSalvouCalibracaoPt2 {
            get {
                return ResourceManager.GetString("NaoSalvouCalibracaoPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O controlador de fluxo não foi encontrado, verifique se o sistema está conectado. Deseja
        ///.
        /// </summary>
        public static string NaoSalvouCalibracaoPt3 {
            get {
                return ResourceManager.GetString("NaoSalvouCalibracaoPt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a tentar novamente ?
        ///
        ///.
        /// </summary>
        public static string NaoSalvouCalibracaoPt4 {
            get {
                return ResourceManager.GetString("NaoSalvouCalibracaoPt4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Opção Não, foi desativada!.
        /// </summary>
        public static string NaoSalvouCalibracaoPt5 {
            get {
                return ResourceManager.GetString("NaoSalvouCalibracaoPt5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada.
        /// </summary>
        public static string NavegacaoErroAoEnviarComando {
            get {
                return ResourceManager.GetString("NavegacaoErroAoEnviarComando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada.
        /// </summary>
        public static string NavegacaoSprayer3DVeiculoGuiaAlarme {
            get {
                return ResourceManager.GetString("NavegacaoSprayer3DVeiculoGuiaAlarme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada.
        /// </summary>
        public static string NavegacaoSprayer3DVeiculoGuiaBandeira {
            get {
                return ResourceManager.GetString("NavegacaoSprayer3DVeiculoGuiaBandeira", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada.
        /// </summary>
        public static string NavegacaoSprayer3DVeiculoGuiaDesvioTrajetoria {
            get {
                return ResourceManager.GetString("NavegacaoSprayer3DVeiculoGuiaDesvioTrajetoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada.
        /// </summary>
        public static string NavegacaoSprayer3DVeiculoGuiaPerdaSinalGPS {
            get {
                return ResourceManager.GetString("NavegacaoSprayer3DVeiculoGuiaPerdaSinalGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada.
        /// </summary>
        public static string NavegacaoSprayer3DVeiculoGuiaVelocidadeAngularMaxima {
            get {
                return ResourceManager.GetString("NavegacaoSprayer3DVeiculoGuiaVelocidadeAngularMaxima", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Navegador.
        /// </summary>
        public static string Navegar {
            get {
                return ResourceManager.GetString("Navegar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nenhum alarme gerado.
        /// </summary>
        public static string NenhumAlarmeGerado {
            get {
                return ResourceManager.GetString("NenhumAlarmeGerado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nível Atual.
        /// </summary>
        public static string NívelAtual {
            get {
                return ResourceManager.GetString("NívelAtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nível Baixo Tanque Produto.
        /// </summary>
        public static string NivelBaixoTanqueProduto {
            get {
                return ResourceManager.GetString("NivelBaixoTanqueProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nível de Erro para Desligamento.
        /// </summary>
        public static string NivelDeErroParaDesligamento {
            get {
                return ResourceManager.GetString("NivelDeErroParaDesligamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nome do alarme.
        /// </summary>
        public static string NomeDoAlarme {
            get {
                return ResourceManager.GetString("NomeDoAlarme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nome Do Produto.
        /// </summary>
        public static string NomeDoProduto {
            get {
                return ResourceManager.GetString("NomeDoProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nome do trabalho (Safra):.
        /// </summary>
        public static string NomeDoTrabalhoSafra {
            get {
                return ResourceManager.GetString("NomeDoTrabalhoSafra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nome do Produto.
        /// </summary>
        public static string NomeProduto {
            get {
                return ResourceManager.GetString("NomeProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Teste de calibração concluido com sucesso.
        /// </summary>
        public static string NotificationBodyPulverizacaoCalibracaoSucesso {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoCalibracaoSucesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose muito alta! A dose configurada está acima dos 25% esperados.
        /// </summary>
        public static string NotificationBodyPulverizacaoDoseAlta {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoDoseAlta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Verifique o volume de aplicação, o tanque do produto e o sistema..
        /// </summary>
        public static string NotificationBodyPulverizacaoDoseAltaVerifique {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoDoseAltaVerifique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose muito baixa! A dose configurada está abaixo dos 25% esperados.
        /// </summary>
        public static string NotificationBodyPulverizacaoDoseBaixa {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoDoseBaixa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Verifique o volume de aplicação, o tanque do produto e o sistema.
        /// </summary>
        public static string NotificationBodyPulverizacaoDoseBaixaVerifique {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoDoseBaixaVerifique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Falha ao fechar a válvula!.
        /// </summary>
        public static string NotificationBodyPulverizacaoFalhaFecharValvula {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoFalhaFecharValvula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque do produto está abastecido.
        /// </summary>
        public static string NotificationBodyPulverizacaoTanqueAbastecido {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoTanqueAbastecido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O tanque atingiu o limite de capacidade máxima.
        /// </summary>
        public static string NotificationBodyPulverizacaoTanqueAbastecidoCompleto {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoTanqueAbastecidoCompleto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão em Litros menor que {0} Litros.
        /// </summary>
        public static string NotificationBodyPulverizacaoVazaoMinimaLitros {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoVazaoMinimaLitros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão em relação a válvula está inconsistente.
        /// </summary>
        public static string NotificationBodyPulverizacaoVazaoMinimaValvula {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoVazaoMinimaValvula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Verifique o tanque do produto e o sistema..
        /// </summary>
        public static string NotificationBodyPulverizacaoVerifiqueSistema {
            get {
                return ResourceManager.GetString("NotificationBodyPulverizacaoVerifiqueSistema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Qualidade de recepção está abaixo do defino como ideal.
        /// </summary>
        public static string NotificationBodyVeiculoBandeira {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoBandeira", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O trator está fora da trajetória.
        /// </summary>
        public static string NotificationBodyVeiculoDesvioTrajetoria {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoDesvioTrajetoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a eletronica desconectada.
        /// </summary>
        public static string NotificationBodyVeiculoEletronicaDesconectada {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoEletronicaDesconectada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O trator entrou na borda.
        /// </summary>
        public static string NotificationBodyVeiculoEntrouNaBordadura {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoEntrouNaBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Eletrônica conectada ao sinal do satélite.
        /// </summary>
        public static string NotificationBodyVeiculoGanhaSinalGPS {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoGanhaSinalGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Eletrônica desconectada do sinal do satélite.
        /// </summary>
        public static string NotificationBodyVeiculoPerdaDeSinalGPS {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoPerdaDeSinalGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Recepção do sinal do satélite insuficiente.
        /// </summary>
        public static string NotificationBodyVeiculoQuantBaixaSatelites {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoQuantBaixaSatelites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Recepção do sinal do satélite insuficiente para a operação.
        /// </summary>
        public static string NotificationBodyVeiculoQuantidadeBaixaDeSatelites {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoQuantidadeBaixaDeSatelites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O veículo saiu da borda.
        /// </summary>
        public static string NotificationBodyVeiculoSaiuDaBordadura {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoSaiuDaBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A velocidade angular (rotação do trator em relação ao implemento) está acima do ajustado.
        /// </summary>
        public static string NotificationBodyVeiculoVelocidadeAngularMaxima {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoVelocidadeAngularMaxima", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A velocidade está acima da máxima configurada para o tipo de aplicação.
        /// </summary>
        public static string NotificationBodyVeiculoVelocidadeMaxima {
            get {
                return ResourceManager.GetString("NotificationBodyVeiculoVelocidadeMaxima", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alarme.
        /// </summary>
        public static string NotificationTitleAlarme {
            get {
                return ResourceManager.GetString("NotificationTitleAlarme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alerta.
        /// </summary>
        public static string NotificationTitleAlerta {
            get {
                return ResourceManager.GetString("NotificationTitleAlerta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Alerta de Dose Incorreta.
        /// </summary>
        public static string NotificationTitleAlertaDose {
            get {
                return ResourceManager.GetString("NotificationTitleAlertaDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atenção.
        /// </summary>
        public static string NotificationTitleAtencao {
            get {
                return ResourceManager.GetString("NotificationTitleAtencao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Fluxo Parado.
        /// </summary>
        public static string NotificationTitleFluxoParado {
            get {
                return ResourceManager.GetString("NotificationTitleFluxoParado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sucesso.
        /// </summary>
        public static string NotificationTitleSucesso {
            get {
                return ResourceManager.GetString("NotificationTitleSucesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atenção ao tanque de produto.
        /// </summary>
        public static string NotificationTitleTanque {
            get {
                return ResourceManager.GetString("NotificationTitleTanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão Mínima.
        /// </summary>
        public static string NotificationTitleVazaoMinima {
            get {
                return ResourceManager.GetString("NotificationTitleVazaoMinima", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Nova velocidade:.
        /// </summary>
        public static string NovaVelocidade {
            get {
                return ResourceManager.GetString("NovaVelocidade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Número de série.
        /// </summary>
        public static string NumeroDeSerie {
            get {
                return ResourceManager.GetString("NumeroDeSerie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Número de série:.
        /// </summary>
        public static string NumeroDeSerieDoisPontos {
            get {
                return ResourceManager.GetString("NumeroDeSerieDoisPontos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Ocultar.
        /// </summary>
        public static string Ocultar {
            get {
                return ResourceManager.GetString("Ocultar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Operação.
        /// </summary>
        public static string Operacao {
            get {
                return ResourceManager.GetString("Operacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Operador.
        /// </summary>
        public static string Operador {
            get {
                return ResourceManager.GetString("Operador", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O sistema mantera os Pulsos Atuais do Fluxômetro 
        ///.
        /// </summary>
        public static string OSistemaManteraOsPulsosAtuaisFluxometroPt1 {
            get {
                return ResourceManager.GetString("OSistemaManteraOsPulsosAtuaisFluxometroPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a na EEPROM da Válvula, mesmo enquanto estiver na página “Configurar válvula” ..
        /// </summary>
        public static string OSistemaManteraOsPulsosAtuaisFluxometroPt2 {
            get {
                return ResourceManager.GetString("OSistemaManteraOsPulsosAtuaisFluxometroPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a  Certifique de que os Pulsos Atuais do Fluxômetro esteja Correto. Você desabilitou as atualizações de vazões..
        /// </summary>
        public static string OSistemaManteraOsPulsosAtuaisFluxometroPt3 {
            get {
                return ResourceManager.GetString("OSistemaManteraOsPulsosAtuaisFluxometroPt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Os seguintes tanques não foram reabastecidos:.
        /// </summary>
        public static string OsSeguintesTanqueNaoForamReabastecidosAviso {
            get {
                return ResourceManager.GetString("OsSeguintesTanqueNaoForamReabastecidosAviso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O teste de Calibração está carregando.
        /// </summary>
        public static string OTesteDeCalibracaoEstaCarregando {
            get {
                return ResourceManager.GetString("OTesteDeCalibracaoEstaCarregando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O valor da vazão dos bicos.
        /// </summary>
        public static string OValorDaVazaoDosBicos {
            get {
                return ResourceManager.GetString("OValorDaVazaoDosBicos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Página.
        /// </summary>
        public static string Pagina {
            get {
                return ResourceManager.GetString("Pagina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Parâmetros do Sistema.
        /// </summary>
        public static string ParametrosSistema {
            get {
                return ResourceManager.GetString("ParametrosSistema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Parar.
        /// </summary>
        public static string Parar {
            get {
                return ResourceManager.GetString("Parar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pausar.
        /// </summary>
        public static string Pausar {
            get {
                return ResourceManager.GetString("Pausar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Perímetro (m):.
        /// </summary>
        public static string PerimetroContorno {
            get {
                return ResourceManager.GetString("PerimetroContorno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Piloto At.
        /// </summary>
        public static string PilotoAt {
            get {
                return ResourceManager.GetString("PilotoAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Ponto A.
        /// </summary>
        public static string PontoA {
            get {
                return ResourceManager.GetString("PontoA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Ponto B.
        /// </summary>
        public static string PontoB {
            get {
                return ResourceManager.GetString("PontoB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não....
        /// </summary>
        public static string PopUpBtnNao {
            get {
                return ResourceManager.GetString("PopUpBtnNao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sim....
        /// </summary>
        public static string PopUpBtnSim {
            get {
                return ResourceManager.GetString("PopUpBtnSim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você deseja completar o tanque?.
        /// </summary>
        public static string PopUpCompletarTank {
            get {
                return ResourceManager.GetString("PopUpCompletarTank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Não foi possível obter os dados da eletrônica..
        /// </summary>
        public static string PopUpErroObterDadosEletronica {
            get {
                return ResourceManager.GetString("PopUpErroObterDadosEletronica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Fechar..
        /// </summary>
        public static string PopUpFechar {
            get {
                return ResourceManager.GetString("PopUpFechar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O tanque ainda não foi completado!.
        /// </summary>
        public static string PopUpIncompletoTank {
            get {
                return ResourceManager.GetString("PopUpIncompletoTank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Implemento bateu em limite, por favor, gire o volante da direção para desencolher..
        /// </summary>
        public static string PopUpLimiteImplemento {
            get {
                return ResourceManager.GetString("PopUpLimiteImplemento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atenção.
        /// </summary>
        public static string PopUpPergunta {
            get {
                return ResourceManager.GetString("PopUpPergunta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Selecione a aplicação (Aplic = A):.
        /// </summary>
        public static string PopUpSelecaoAplicacao {
            get {
                return ResourceManager.GetString("PopUpSelecaoAplicacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você acabou de ajustar o nível do tanque pulverizador em.
        /// </summary>
        public static string PopUpTanqueAjuste1 {
            get {
                return ResourceManager.GetString("PopUpTanqueAjuste1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a L. Utilizando o indicador de nível atual..
        /// </summary>
        public static string PopUpTanqueAjuste2 {
            get {
                return ResourceManager.GetString("PopUpTanqueAjuste2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Para realizar o ajuste novamente, desligue o sistema e abra novamente..
        /// </summary>
        public static string PopUpTanqueAjuste3 {
            get {
                return ResourceManager.GetString("PopUpTanqueAjuste3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você acabou de completar o tanque pulverizador em.
        /// </summary>
        public static string PopUpTanqueCompleto1 {
            get {
                return ResourceManager.GetString("PopUpTanqueCompleto1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a L. Utilizando o indicador de nível atual..
        /// </summary>
        public static string PopUpTanqueCompleto2 {
            get {
                return ResourceManager.GetString("PopUpTanqueCompleto2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Para realizar o ajuste novamente, desligue o sistema e abra novamente..
        /// </summary>
        public static string PopUpTanqueCompleto3 {
            get {
                return ResourceManager.GetString("PopUpTanqueCompleto3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Aviso.
        /// </summary>
        public static string PopUpTituloAviso {
            get {
                return ResourceManager.GetString("PopUpTituloAviso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Valor negativo ou nulo, não será possível fazer o cadastro da configuração da antena ..
        /// </summary>
        public static string PopUpValorNegativoOuNulo {
            get {
                return ResourceManager.GetString("PopUpValorNegativoOuNulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pop Up Erro Valor Negativo 2.
        /// </summary>
        public static string PopUpValorNegativoOuNuloPt2 {
            get {
                return ResourceManager.GetString("PopUpValorNegativoOuNuloPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Prioridades.
        /// </summary>
        public static string Prioridades {
            get {
                return ResourceManager.GetString("Prioridades", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Produto.
        /// </summary>
        public static string Produto {
            get {
                return ResourceManager.GetString("Produto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 1:.
        /// </summary>
        public static string Produto1 {
            get {
                return ResourceManager.GetString("Produto1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 2:.
        /// </summary>
        public static string Produto2 {
            get {
                return ResourceManager.GetString("Produto2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 3:.
        /// </summary>
        public static string Produto3 {
            get {
                return ResourceManager.GetString("Produto3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Produto Aplicado.
        /// </summary>
        public static string ProdutoAplicado {
            get {
                return ResourceManager.GetString("ProdutoAplicado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Produto Aplicado:.
        /// </summary>
        public static string ProdutoAplicadoDoisPontos {
            get {
                return ResourceManager.GetString("ProdutoAplicadoDoisPontos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Produto Aplicado (L).
        /// </summary>
        public static string ProdutoAplicadoLitros {
            get {
                return ResourceManager.GetString("ProdutoAplicadoLitros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Produto no tanque ..
        /// </summary>
        public static string ProdutoNo {
            get {
                return ResourceManager.GetString("ProdutoNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Produto no tanque (L).
        /// </summary>
        public static string ProdutoNoTanqueL {
            get {
                return ResourceManager.GetString("ProdutoNoTanqueL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pulso Calc:.
        /// </summary>
        public static string PulsoCalc {
            get {
                return ResourceManager.GetString("PulsoCalc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Valor prévio não é válido.
        /// </summary>
        public static string PulsoInvalido {
            get {
                return ResourceManager.GetString("PulsoInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pulso Prévio.
        /// </summary>
        public static string PulsoPrevio {
            get {
                return ResourceManager.GetString("PulsoPrevio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pulsos Atuais.
        /// </summary>
        public static string PulsosAtuais {
            get {
                return ResourceManager.GetString("PulsosAtuais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pulsos Atuais do Fluxômetro: .
        /// </summary>
        public static string PulsosAtuaisDoFluxometroDoisPontos {
            get {
                return ResourceManager.GetString("PulsosAtuaisDoFluxometroDoisPontos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pulso/L:.
        /// </summary>
        public static string PulsosL {
            get {
                return ResourceManager.GetString("PulsosL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pulsos por Litro.
        /// </summary>
        public static string PulsosPorLitro {
            get {
                return ResourceManager.GetString("PulsosPorLitro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Pulverização.
        /// </summary>
        public static string Pulverizacao {
            get {
                return ResourceManager.GetString("Pulverizacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a a configuração da aplicação não inicializou ainda.
        /// </summary>
        public static string PulverizacaoStartupErroConfigAppNaoInicializado {
            get {
                return ResourceManager.GetString("PulverizacaoStartupErroConfigAppNaoInicializado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Input da configuração inválido.
        /// </summary>
        public static string PulverizacaoStartupErroConfigInvalido {
            get {
                return ResourceManager.GetString("PulverizacaoStartupErroConfigInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Erro ao obter a configuração da aplicação.
        /// </summary>
        public static string PulverizacaoStartupExceptionConfigAplicativoPulv {
            get {
                return ResourceManager.GetString("PulverizacaoStartupExceptionConfigAplicativoPulv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurações do controlador de fluxo.
        /// </summary>
        public static string PulverizacaoStartupTituloConfiguracaoControladorDeFluxo {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloConfiguracaoControladorDeFluxo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controle.
        /// </summary>
        public static string PulverizacaoStartupTituloControle {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloControle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Fluxo.
        /// </summary>
        public static string PulverizacaoStartupTituloFluxo {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloFluxo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador de Fluxo Incremental.
        /// </summary>
        public static string PulverizacaoStartupTituloFluxoIncremental {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloFluxoIncremental", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Gps.
        /// </summary>
        public static string PulverizacaoStartupTituloGps {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloGps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Informação da Antena.
        /// </summary>
        public static string PulverizacaoStartupTituloInformacaoAntena {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloInformacaoAntena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controle.
        /// </summary>
        public static string PulverizacaoStartupTituloMenuControle {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloMenuControle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Instalação.
        /// </summary>
        public static string PulverizacaoStartupTituloMenuInstalacao {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloMenuInstalacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Manutenção.
        /// </summary>
        public static string PulverizacaoStartupTituloMenuManutencao {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloMenuManutencao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Operacional.
        /// </summary>
        public static string PulverizacaoStartupTituloOperacional {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloOperacional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Operacional Avançado.
        /// </summary>
        public static string PulverizacaoStartupTituloOperacionalAvancado {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloOperacionalAvancado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Seções.
        /// </summary>
        public static string PulverizacaoStartupTituloSecoes {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloSecoes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque.
        /// </summary>
        public static string PulverizacaoStartupTituloTanque {
            get {
                return ResourceManager.GetString("PulverizacaoStartupTituloTanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A válvula não é implementada.
        /// </summary>
        public static string PulverizacaoStartupValvulaNaoImplementada {
            get {
                return ResourceManager.GetString("PulverizacaoStartupValvulaNaoImplementada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Quantidade de bicos:.
        /// </summary>
        public static string QuantidadeBicos {
            get {
                return ResourceManager.GetString("QuantidadeBicos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Quantidade de coletas:.
        /// </summary>
        public static string QuantidadeColetas {
            get {
                return ResourceManager.GetString("QuantidadeColetas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Quantidade de:.
        /// </summary>
        public static string QuantidadeDe {
            get {
                return ResourceManager.GetString("QuantidadeDe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Quant, de abastecimento:.
        /// </summary>
        public static string QuantidadeDeAbastecimento {
            get {
                return ResourceManager.GetString("QuantidadeDeAbastecimento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Quantidade de Calibração necessárias para liberar os Dispositivos:.
        /// </summary>
        public static string QuantidadeDeCalibracao {
            get {
                return ResourceManager.GetString("QuantidadeDeCalibracao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Quantidade de produto (L):.
        /// </summary>
        public static string QuantidadeDeProdutoL {
            get {
                return ResourceManager.GetString("QuantidadeDeProdutoL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Reabastecer.
        /// </summary>
        public static string Reabastecer {
            get {
                return ResourceManager.GetString("Reabastecer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a realinhar.
        /// </summary>
        public static string realinhar {
            get {
                return ResourceManager.GetString("realinhar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Real (L/Ha):.
        /// </summary>
        public static string RealLHa {
            get {
                return ResourceManager.GetString("RealLHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Regulagem do Fluxo Lm:.
        /// </summary>
        public static string RegulagemDoFLuxoLm {
            get {
                return ResourceManager.GetString("RegulagemDoFLuxoLm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Regulagem manual.
        /// </summary>
        public static string RegulagemManual {
            get {
                return ResourceManager.GetString("RegulagemManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Relatório.
        /// </summary>
        public static string Relatorio {
            get {
                return ResourceManager.GetString("Relatorio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento.
        /// </summary>
        public static string Rendimento {
            get {
                return ResourceManager.GetString("Rendimento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Rendimento (Ha/h).
        /// </summary>
        public static string RendimentoHaH {
            get {
                return ResourceManager.GetString("RendimentoHaH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Reta AB.
        /// </summary>
        public static string RetaAB {
            get {
                return ResourceManager.GetString("RetaAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Retorno Calibrado.
        /// </summary>
        public static string RetornoCalibrado {
            get {
                return ResourceManager.GetString("RetornoCalibrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja Sair da Aplicação?.
        /// </summary>
        public static string SairDaAplicacao {
            get {
                return ResourceManager.GetString("SairDaAplicacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Salvar.
        /// </summary>
        public static string Salvar {
            get {
                return ResourceManager.GetString("Salvar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A vazão está em inferior a mínima da válvula, deseja forçar ?.
        /// </summary>
        public static string SalvarVazaoMinimaConteudo {
            get {
                return ResourceManager.GetString("SalvarVazaoMinimaConteudo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão mínima da válvula.
        /// </summary>
        public static string SalvarVazaoMinimaTitulo {
            get {
                return ResourceManager.GetString("SalvarVazaoMinimaTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Seções.
        /// </summary>
        public static string Secoes {
            get {
                return ResourceManager.GetString("Secoes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Selecionar Aplicação.
        /// </summary>
        public static string SelecionarAplicacao {
            get {
                return ResourceManager.GetString("SelecionarAplicacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Selecionar linha.
        /// </summary>
        public static string SelecionarLinha {
            get {
                return ResourceManager.GetString("SelecionarLinha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Selecionar SHP.
        /// </summary>
        public static string SelecionarSHP {
            get {
                return ResourceManager.GetString("SelecionarSHP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Selecione a base ativada.
        /// </summary>
        public static string SelecioneDBF {
            get {
                return ResourceManager.GetString("SelecioneDBF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Selecione o tipo de alarme.
        /// </summary>
        public static string SelecioneOTipoDeAlarme {
            get {
                return ResourceManager.GetString("SelecioneOTipoDeAlarme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sessão atual.
        /// </summary>
        public static string SessaoAtual {
            get {
                return ResourceManager.GetString("SessaoAtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A sessão do dispositivo não está aberta.
        /// </summary>
        public static string SessaoDispositivoFechada {
            get {
                return ResourceManager.GetString("SessaoDispositivoFechada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sessões de trabalho não foram encontradas.
        /// </summary>
        public static string SessoesDeTrabalhoNaoEncontradas {
            get {
                return ResourceManager.GetString("SessoesDeTrabalhoNaoEncontradas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a As sessões do trabalho não foram encontradas na base..
        /// </summary>
        public static string SessoesTrabalhoNaoEncontradas {
            get {
                return ResourceManager.GetString("SessoesTrabalhoNaoEncontradas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sim.
        /// </summary>
        public static string Sim {
            get {
                return ResourceManager.GetString("Sim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Simulada (Km/h).
        /// </summary>
        public static string SimuladaKmH {
            get {
                return ResourceManager.GetString("SimuladaKmH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Simular.
        /// </summary>
        public static string Simular {
            get {
                return ResourceManager.GetString("Simular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Simular velocidade.
        /// </summary>
        public static string SimularVelocidade {
            get {
                return ResourceManager.GetString("SimularVelocidade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Status do Sistema.
        /// </summary>
        public static string StatusDoSistema {
            get {
                return ResourceManager.GetString("StatusDoSistema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Sucesso.
        /// </summary>
        public static string Sucesso {
            get {
                return ResourceManager.GetString("Sucesso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque.
        /// </summary>
        public static string Tanque {
            get {
                return ResourceManager.GetString("Tanque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque do produto.
        /// </summary>
        public static string TanqueDoProduto {
            get {
                return ResourceManager.GetString("TanqueDoProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque do produto completo em.
        /// </summary>
        public static string TanqueDoProdutoCompleto {
            get {
                return ResourceManager.GetString("TanqueDoProdutoCompleto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque (kg):.
        /// </summary>
        public static string TanqueKg {
            get {
                return ResourceManager.GetString("TanqueKg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque (L):.
        /// </summary>
        public static string TanqueL {
            get {
                return ResourceManager.GetString("TanqueL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque mensagem de erro.
        /// </summary>
        public static string TanqueMensagemErro {
            get {
                return ResourceManager.GetString("TanqueMensagemErro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque / Produto:.
        /// </summary>
        public static string TanqueProduto {
            get {
                return ResourceManager.GetString("TanqueProduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque / Produto 1.
        /// </summary>
        public static string TanqueProduto1 {
            get {
                return ResourceManager.GetString("TanqueProduto1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque / Produto 2.
        /// </summary>
        public static string TanqueProduto2 {
            get {
                return ResourceManager.GetString("TanqueProduto2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tanque / Produto 3.
        /// </summary>
        public static string TanqueProduto3 {
            get {
                return ResourceManager.GetString("TanqueProduto3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo de acionamento da válvula (ms):.
        /// </summary>
        public static string TempoAcionamentoValvula {
            get {
                return ResourceManager.GetString("TempoAcionamentoValvula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo de Coleta:.
        /// </summary>
        public static string TempoColeta {
            get {
                return ResourceManager.GetString("TempoColeta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo de Trabalho:.
        /// </summary>
        public static string TempoDeTrabalho {
            get {
                return ResourceManager.GetString("TempoDeTrabalho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo:.
        /// </summary>
        public static string TempoDoisPontos {
            get {
                return ResourceManager.GetString("TempoDoisPontos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo do Teste:.
        /// </summary>
        public static string TempoDoTeste {
            get {
                return ResourceManager.GetString("TempoDoTeste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo Parado.
        /// </summary>
        public static string TempoParado {
            get {
                return ResourceManager.GetString("TempoParado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo Trabalhado.
        /// </summary>
        public static string TempoTrabalhado {
            get {
                return ResourceManager.GetString("TempoTrabalhado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Teórica (L/Ha):.
        /// </summary>
        public static string TeoricaLHa {
            get {
                return ResourceManager.GetString("TeoricaLHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Terminar criação de Bordadura.
        /// </summary>
        public static string TerminarCriacaoDeBordadura {
            get {
                return ResourceManager.GetString("TerminarCriacaoDeBordadura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Terminar Gravação.
        /// </summary>
        public static string TerminarGravacao {
            get {
                return ResourceManager.GetString("TerminarGravacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Teste de Calibração.
        /// </summary>
        public static string TesteDeCalibracao {
            get {
                return ResourceManager.GetString("TesteDeCalibracao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tipo Aplicação:.
        /// </summary>
        public static string TipoAplicacao {
            get {
                return ResourceManager.GetString("TipoAplicacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador Incremental.
        /// </summary>
        public static string TipoControladorIncremental {
            get {
                return ResourceManager.GetString("TipoControladorIncremental", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Controlador Posicional.
        /// </summary>
        public static string TipoControladorPosicional {
            get {
                return ResourceManager.GetString("TipoControladorPosicional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tipo de Controle:.
        /// </summary>
        public static string TipoControle {
            get {
                return ResourceManager.GetString("TipoControle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tipo de controle inválido.
        /// </summary>
        public static string TipoControleInvalido {
            get {
                return ResourceManager.GetString("TipoControleInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tipo de alarme.
        /// </summary>
        public static string TipoDeAlarme {
            get {
                return ResourceManager.GetString("TipoDeAlarme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tipo de Linhas.
        /// </summary>
        public static string TipoDeLinhas {
            get {
                return ResourceManager.GetString("TipoDeLinhas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose:.
        /// </summary>
        public static string TituloDose {
            get {
                return ResourceManager.GetString("TituloDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Dose Planejada:.
        /// </summary>
        public static string TituloDosePlanejada {
            get {
                return ResourceManager.GetString("TituloDosePlanejada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Área Aplicada.
        /// </summary>
        public static string TituloIndicadorNavegacaoAreaAplicada {
            get {
                return ResourceManager.GetString("TituloIndicadorNavegacaoAreaAplicada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Contorno:.
        /// </summary>
        public static string TituloIndicadorNavegacaoContorno {
            get {
                return ResourceManager.GetString("TituloIndicadorNavegacaoContorno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Geral.
        /// </summary>
        public static string TituloIndicadorNavegacaoGlobal {
            get {
                return ResourceManager.GetString("TituloIndicadorNavegacaoGlobal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Linha:.
        /// </summary>
        public static string TituloIndicadorNavegacaoLinha {
            get {
                return ResourceManager.GetString("TituloIndicadorNavegacaoLinha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Operacional:.
        /// </summary>
        public static string TituloIndicadorNavegacaoOperacional {
            get {
                return ResourceManager.GetString("TituloIndicadorNavegacaoOperacional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tempo Total:.
        /// </summary>
        public static string TituloIndicadorNavegacaoTempoTotal {
            get {
                return ResourceManager.GetString("TituloIndicadorNavegacaoTempoTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão:.
        /// </summary>
        public static string TituloIndicadorNavegacaoVazao {
            get {
                return ResourceManager.GetString("TituloIndicadorNavegacaoVazao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Trabalho.
        /// </summary>
        public static string Trabalho {
            get {
                return ResourceManager.GetString("Trabalho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Trabalho não encontrado.
        /// </summary>
        public static string TrabalhoNaoEncontrado {
            get {
                return ResourceManager.GetString("TrabalhoNaoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Trabalho normal.
        /// </summary>
        public static string TrabalhoNormal {
            get {
                return ResourceManager.GetString("TrabalhoNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Valor:.
        /// </summary>
        public static string Valor {
            get {
                return ResourceManager.GetString("Valor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Valor Coletado do Bico (mL):.
        /// </summary>
        public static string ValorColetadoDoBicoMl {
            get {
                return ResourceManager.GetString("ValorColetadoDoBicoMl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Valor Coletado (L/min):.
        /// </summary>
        public static string ValorColetadoLMin {
            get {
                return ResourceManager.GetString("ValorColetadoLMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a O teste consiste em obter o valor de vazão do bico 
        ///.
        /// </summary>
        public static string ValorColetadoPorBicoEmUmMinutoPt1 {
            get {
                return ResourceManager.GetString("ValorColetadoPorBicoEmUmMinutoPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a coletada em um minuto usando como referência a medida do volume coletado em recipiente 
        ///.
        /// </summary>
        public static string ValorColetadoPorBicoEmUmMinutoPt2 {
            get {
                return ResourceManager.GetString("ValorColetadoPorBicoEmUmMinutoPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a graduado. O tempo de coleta deve ser inserido em segundos.
        /// </summary>
        public static string ValorColetadoPorBicoEmUmMinutoPt3 {
            get {
                return ResourceManager.GetString("ValorColetadoPorBicoEmUmMinutoPt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 
        ///Para obter um volume coletado inferior a 1 minuto, utilize a Consulta dos Valores Coletados..
        /// </summary>
        public static string ValorColetadoPorBicoEmUmMinutoPt4 {
            get {
                return ResourceManager.GetString("ValorColetadoPorBicoEmUmMinutoPt4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a oOps!
        ///Os valores inseridos estão diferentes..
        /// </summary>
        public static string ValorDiferenteCalibracaoPt1 {
            get {
                return ResourceManager.GetString("ValorDiferenteCalibracaoPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 
        ///Certifique-se de que o valor inserido no campo "Pulso Prévio" corresponde ao mesmo  inserido no campo "Constante do Fluxômetro" então clique em "Calibrar"..
        /// </summary>
        public static string ValorDiferenteCalibracaoPt2 {
            get {
                return ResourceManager.GetString("ValorDiferenteCalibracaoPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Caso queira ignorar o Pulso Prévio, certifique-se de que os Pulsos AtuaisFalha ao se comunicar com o controlador de fluxo! 
        ///Certifique-se de que o controlador de fluxo está ligado ..
        /// </summary>
        public static string ValorDiferenteCalibracaoPt3 {
            get {
                return ResourceManager.GetString("ValorDiferenteCalibracaoPt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Foi carregado os dados.
        /// </summary>
        public static string ValorDiferenteCalibracaoPt4 {
            get {
                return ResourceManager.GetString("ValorDiferenteCalibracaoPt4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Valores da Taxa Fixa:.
        /// </summary>
        public static string ValoresDaTaxaFixa {
            get {
                return ResourceManager.GetString("ValoresDaTaxaFixa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atenção!.
        /// </summary>
        public static string ValorPulsoFluxometroDiferentePt1 {
            get {
                return ResourceManager.GetString("ValorPulsoFluxometroDiferentePt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Os Pulsos Atuais do Fluxômetro estão diferentes do mostrado na página 
        ///.
        /// </summary>
        public static string ValorPulsoFluxometroDiferentePt2 {
            get {
                return ResourceManager.GetString("ValorPulsoFluxometroDiferentePt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Configurar válvula.
        /// </summary>
        public static string ValorPulsoFluxometroDiferentePt3 {
            get {
                return ResourceManager.GetString("ValorPulsoFluxometroDiferentePt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 
        ///Caso queira ignorar essa informação, certifique-se de que os Pulsos Atuais do Fluxômetro esteja correto..
        /// </summary>
        public static string ValorPulsoFluxometroDiferentePt4 {
            get {
                return ResourceManager.GetString("ValorPulsoFluxometroDiferentePt4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a 
        ///A página de calibração será fechada..
        /// </summary>
        public static string ValorPulsoFluxometroDiferentePt5 {
            get {
                return ResourceManager.GetString("ValorPulsoFluxometroDiferentePt5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão.
        /// </summary>
        public static string Vazao {
            get {
                return ResourceManager.GetString("Vazao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão Atual do Bico (L):.
        /// </summary>
        public static string VazaoDoBicoA {
            get {
                return ResourceManager.GetString("VazaoDoBicoA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A vazão está acima do máximo suportado pela válvula reguladora, favor corrigir..
        /// </summary>
        public static string VazaoForaLimiteMaxConteudo {
            get {
                return ResourceManager.GetString("VazaoForaLimiteMaxConteudo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a A vazão está abaixo do mínimo suportado pela válvula reguladora, favor corrigir..
        /// </summary>
        public static string VazaoForaLimiteMinConteudo {
            get {
                return ResourceManager.GetString("VazaoForaLimiteMinConteudo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão fora do limite da válvula.
        /// </summary>
        public static string VazaoForaLimiteTitulo {
            get {
                return ResourceManager.GetString("VazaoForaLimiteTitulo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão (L/min):.
        /// </summary>
        public static string VazaoLitrosMinuto {
            get {
                return ResourceManager.GetString("VazaoLitrosMinuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão (L/min).
        /// </summary>
        public static string VazaoLMin {
            get {
                return ResourceManager.GetString("VazaoLMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão máx. L/min:.
        /// </summary>
        public static string VazaoMaxLmin {
            get {
                return ResourceManager.GetString("VazaoMaxLmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Vazão mín. L/min:.
        /// </summary>
        public static string VazaoMinLMin {
            get {
                return ResourceManager.GetString("VazaoMinLMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Veículo.
        /// </summary>
        public static string Veiculo {
            get {
                return ResourceManager.GetString("Veiculo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Veículo:.
        /// </summary>
        public static string VeiculoDoisPontos {
            get {
                return ResourceManager.GetString("VeiculoDoisPontos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Velocidade.
        /// </summary>
        public static string Velocidade {
            get {
                return ResourceManager.GetString("Velocidade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Velocidade (Km/h).
        /// </summary>
        public static string VelocidadeKmH {
            get {
                return ResourceManager.GetString("VelocidadeKmH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Normal.
        /// </summary>
        public static string VelocidadeNormal {
            get {
                return ResourceManager.GetString("VelocidadeNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Simulada (Km/h):.
        /// </summary>
        public static string VelocidadeSimuladaKmH {
            get {
                return ResourceManager.GetString("VelocidadeSimuladaKmH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Velocidade Teórica.
        /// </summary>
        public static string VelocidadeTeorica {
            get {
                return ResourceManager.GetString("VelocidadeTeorica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Versão do Software.
        /// </summary>
        public static string VersaoDoSoftware {
            get {
                return ResourceManager.GetString("VersaoDoSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Versão do software:.
        /// </summary>
        public static string VersaoDoSoftwareDoisPontos {
            get {
                return ResourceManager.GetString("VersaoDoSoftwareDoisPontos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você acabou de configurar o tanque pulverizador.
        /// </summary>
        public static string VoceAcabouDeConfigurarOTanqueDePulverizacao {
            get {
                return ResourceManager.GetString("VoceAcabouDeConfigurarOTanqueDePulverizacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você deseja sair da tela de navegação?.
        /// </summary>
        public static string VoceDesejaSairDaTelaDeNavegacao {
            get {
                return ResourceManager.GetString("VoceDesejaSairDaTelaDeNavegacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você ainda não informou o volume coletado utilizando a consulta de valores coletados 
        ///.
        /// </summary>
        public static string VoceNaoInformouVolumeColetadoPt1 {
            get {
                return ResourceManager.GetString("VoceNaoInformouVolumeColetadoPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Tabela. Você deseja ir para página e inserir as informações?
        ///
        ///.
        /// </summary>
        public static string VoceNaoInformouVolumeColetadoPt2 {
            get {
                return ResourceManager.GetString("VoceNaoInformouVolumeColetadoPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Você desatualizou as vazões dos bicos, caso tenha alterado os pulsos por litro você terá que recalibrar os bicos utilizando os novos dados.
        ///.
        /// </summary>
        public static string VoceNaoSalvouTesteCalibracaoFluxometroPt1 {
            get {
                return ResourceManager.GetString("VoceNaoSalvouTesteCalibracaoFluxometroPt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Deseja atualizar as vazões dos bicos agora?
        ///.
        /// </summary>
        public static string VoceNaoSalvouTesteCalibracaoFluxometroPt2 {
            get {
                return ResourceManager.GetString("VoceNaoSalvouTesteCalibracaoFluxometroPt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a
        ///..
        /// </summary>
        public static string VoceNaoSalvouTesteCalibracaoFluxometroPt3 {
            get {
                return ResourceManager.GetString("VoceNaoSalvouTesteCalibracaoFluxometroPt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Voltar.
        /// </summary>
        public static string Voltar {
            get {
                return ResourceManager.GetString("Voltar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localiza uma cadeia de caracteres localizada semelhante a Atenção. Posição fora do contorno, para marcar o ponto A na posição atual, primeiro crie o contorno e depois a linha inicial..
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
