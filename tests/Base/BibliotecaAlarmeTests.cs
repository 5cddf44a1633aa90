/*
 * Tests BibliotecaAlarme, the display form of an alarm. One case checks that date and hour come
 * out without zero padding and that the given name and critical flag pass through. The other
 * switches the UI culture to check which of three names is chosen and which alarm key, or null,
 * becomes the description.
 */
using System.Globalization;
using Solribex.Dominio.Mensagens.ModuloValores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Alarmes;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Mathematics.Model.TimeDate;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Base;

public class BibliotecaAlarmeTests
{
    /// <summary>
    /// Built from local time, so after the round trip through UTC seconds the local calendar parts
    /// read back as 5 March 2024, 9:07.
    /// </summary>
    private static readonly CoarseSolribexEpochDateTime Quando = CoarseSolribexEpochDateTime.FromDateTime(new DateTime(2024, 3, 5, 9, 7, 0, DateTimeKind.Local));
    private static readonly TraducoesNome Nomes = new("Vazão mínima", "Caudal mínimo", "Minimum flow");

    [Fact]
    public void DateAndHourAreUnpadded()
    {
        var alarme = new BibliotecaAlarme(FabricaIdentidadeAlarmePulverizacao.VazaoMaxima, "Vazão máxima", Quando, true);

        Assert.Equal("5 / 3 / 2024", alarme.Data);
        Assert.Equal("9 : 7", alarme.Hora);
        Assert.Equal("Vazão máxima", alarme.TipoAlarme);
        Assert.True(alarme.Critico);
    }

    [Fact]
    public void NameFollowsTheCultureAndDescriptionIsTheAlarmKey()
    {
        var cultura = CultureInfo.CurrentUICulture;
        try
        {
            // es-AR picks the second name; en-US picks the third, and fr-FR, matching neither,
            // falls back to the first.
            CultureInfo.CurrentUICulture = new CultureInfo("es-AR");
            var minima = new BibliotecaAlarme(FabricaIdentidadeAlarmePulverizacao.VazaoMinima, Nomes, Quando);
            Assert.Equal("Caudal mínimo", minima.TipoAlarme);
            Assert.Equal("VazaoMinima", minima.Descricao);

            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            var tanque = new BibliotecaAlarme(FabricaIdentidadeAlarmePulverizacao.CapacidadeDoTanque, Nomes, Quando);
            Assert.Equal("Minimum flow", tanque.TipoAlarme);
            Assert.Equal("CapacidadeTanqueMinimaLitros", tanque.Descricao);

            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            var outro = new BibliotecaAlarme(FabricaIdentidadeAlarmePulverizacao.PerdaSinalGps, Nomes, Quando);
            Assert.Equal("Vazão mínima", outro.TipoAlarme);
            Assert.Null(outro.Descricao);
        }
        finally
        {
            // The UI culture belongs to the thread, so it is restored even when an assertion
            // throws.
            CultureInfo.CurrentUICulture = cultura;
        }
    }
}
