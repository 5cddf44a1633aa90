/*
 * Holds one alarm occurrence for display: its identity, type name, description, occurrence time,
 * criticality, and preformatted date and time strings. It raises PropertyChanged whenever a
 * settable property actually changes value. Each constructor fills the properties in order and
 * derives Data and Hora from DataOcorrencia only once, so a later change to DataOcorrencia leaves
 * those strings as they were. The constructor taking TraducoesNome picks the type name from the
 * current UI culture and the description from the alarm identity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Solribex.Maquina.Mensagens;
using System.Runtime.CompilerServices;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using System.Globalization;
using Solribex.Mathematics.Model.TimeDate;
using Solribex.Dominio.Mensagens.ModuloValores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Alarmes;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base
{
    public class BibliotecaAlarme : INotifyPropertyChanged
    {
       

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IdentidadeAlarme _identidadeAlarme=null!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _descricao=null!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _tipoAlarme = null!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CoarseSolribexEpochDateTime _dataOcorrencia;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _data=null!;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _hora = null!;

        /// <summary>
        /// Uses the given string directly as TipoAlarme, with no culture lookup, and leaves
        /// Descricao empty.
        /// </summary>
        public BibliotecaAlarme(IdentidadeAlarme identidade, string nomePortugues, CoarseSolribexEpochDateTime dataHora, bool critico = false)
        {
            IdentidadeAlarme = identidade;
            TipoAlarme = nomePortugues;
            // DataOcorrencia must be assigned before Data and Hora, which read it back through the
            // property.
            DataOcorrencia = dataHora;
            Critico = critico;
            // Day, month and the Year value are joined with " / " using each part's own ToString,
            // so no fixed width is imposed here.
            Data = DataOcorrencia.Day.ToString() + " / " + DataOcorrencia.Month.ToString() + " / " + DataOcorrencia.Year.Value.ToString();
            Hora = DataOcorrencia.Hour.ToString() + " : " + DataOcorrencia.Minute.ToString();
            Descricao = string.Empty;
           
        }

        /// <summary>
        /// Stamps the alarm with CoarseSolribexEpochDateTime.Now and a new IdentidadeAlarme, and
        /// marks it non-critical with empty texts.
        /// </summary>
        public BibliotecaAlarme()
        {
            IdentidadeAlarme = new IdentidadeAlarme();
            Descricao = string.Empty;
            TipoAlarme = string.Empty;
            DataOcorrencia = CoarseSolribexEpochDateTime.Now;
            Critico = false;
            Data = DataOcorrencia.Day.ToString() + " / " + DataOcorrencia.Month.ToString() + " / " + DataOcorrencia.Year.Value.ToString();
            Hora = DataOcorrencia.Hour.ToString() + " : " + DataOcorrencia.Minute.ToString();
        }

        public BibliotecaAlarme(IdentidadeAlarme identidade,  TraducoesNome traducoesNome, CoarseSolribexEpochDateTime dataHora, bool critico = false)
        {
            IdentidadeAlarme = identidade;
            // CarregarDescricaoTipoAlarme already assigns Descricao itself, so this assignment
            // stores the same value and the setter's equality check turns it into a no-op.
            Descricao =CarregarDescricaoTipoAlarme(identidade);
            TipoAlarme = CarregarCulture(traducoesNome);
            DataOcorrencia = dataHora;
            Critico = critico;
            Data = DataOcorrencia.Day.ToString() + " / " + DataOcorrencia.Month.ToString() + " / " + DataOcorrencia.Year.Value.ToString();
            Hora = DataOcorrencia.Hour.ToString() + " : " + DataOcorrencia.Minute.ToString();
        }

      
     


        /// <summary>
        /// Handlers can only subscribe after construction, so the assignments made inside the
        /// constructors raise the event with no listeners.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        public IdentidadeAlarme IdentidadeAlarme
        {
            get => _identidadeAlarme;
            set
            {
                
                    // Relies on the equality that IdentidadeAlarme defines for == to decide
                    // whether the notification is skipped.
                    if (_identidadeAlarme == value) return;
                    _identidadeAlarme = value!;
                    OnPropertyChanged();
                
            }
        }
        public string Descricao
        {
            get => _descricao;
            set
            {
                
                    // Ordinal comparison means that values differing only in case still count as a
                    // change and raise the event.
                    if (string.Equals(_descricao, value, StringComparison.Ordinal)) return;
                    _descricao = value!;
                    OnPropertyChanged();
                
            }
        }

        public string TipoAlarme
        {
            get => _tipoAlarme;
            set
            {
               
                    if (string.Equals(_tipoAlarme, value, StringComparison.Ordinal)) return;
                    _tipoAlarme = value!;
                    OnPropertyChanged();
                
            }
        }

        public CoarseSolribexEpochDateTime DataOcorrencia
        {
            get => _dataOcorrencia;
            set
            {
               
                    if (_dataOcorrencia == value) return;
                    _dataOcorrencia = value;
                    OnPropertyChanged();
               
            }

        }

        /// <summary>
        /// Being get-only, criticality is fixed at construction and never raises PropertyChanged.
        /// </summary>
        public bool Critico { get; }

        public string Data
        {
            get => _data;
            set
            {
               
                    if (string.Equals(_data, value, StringComparison.Ordinal)) return;
                    _data = value!;
                    OnPropertyChanged();
               
            }
        }

        public string Hora
        {
            get => _hora;
            set
            {
                
                    if (string.Equals(_hora, value, StringComparison.Ordinal)) return;
                    _hora = value!;
                    OnPropertyChanged();
                
            }
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the setters pass no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Compares with the default equality comparer for T. If the values are equal it returns
        /// false without raising the event; otherwise it stores the value, notifies, and returns
        /// true.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Picks which translated name becomes TipoAlarme from CultureInfo.CurrentUICulture at
        /// construction time; a later culture change does not update it.
        /// </summary>
        private string CarregarCulture(TraducoesNome traducoesNome)
        {
            // Exact, case-sensitive match on the UI culture name. Any culture not listed falls back
            // to Portuguese.
            if (CultureInfo.CurrentUICulture.Name == "pt-br")
            {
                return traducoesNome.NomePortugues;
            }
            else
            if (CultureInfo.CurrentUICulture.Name == "es-AR")
            {
                return traducoesNome.NomeEspanhol;
            }
            else
            if (CultureInfo.CurrentUICulture.Name == "en-US")
            {
                return traducoesNome.NomeIngles;
            }
            else
            return traducoesNome.NomePortugues;

        }

        /// <summary>
        /// Writes through the Descricao setter, raising PropertyChanged, then returns the property.
        /// Only the tank-capacity and minimum-flow identities set a text, and those are fixed
        /// strings not chosen by culture. Any other identity returns Descricao as it already was.
        /// </summary>
        private string CarregarDescricaoTipoAlarme(IdentidadeAlarme identidade)
        {

            if (identidade == FabricaIdentidadeAlarmePulverizacao.CapacidadeDoTanque)
            {
                Descricao = "CapacidadeTanqueMinimaLitros";
            }
            else
            if (identidade == FabricaIdentidadeAlarmePulverizacao.VazaoMinima)
            {
                Descricao = "VazaoMinima";
            }
            return Descricao;


        }

    }
}
