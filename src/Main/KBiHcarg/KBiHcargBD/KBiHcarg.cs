using System;
using System.Runtime.InteropServices;
using Midas;
using System.ServiceModel;
using System.ServiceModel.Channels;
using KactusDiscovery;
using KactusClient.ServiceReference;

namespace KBiHcargBD
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("CD3887EE-E753-4C51-9B21-99449EA7E961")]
    [ProgId("KBiHcargBD.KBiHcarg")]
    public class KBiHcarg : IKBiHcarg, Midas.IAppServer, IDisposable
    {
        private KactusClient.ServiceReference.IKactusService com;
        object g_data_in;
        object g_data_out;
        string g_Txterror;
        string g_valueA;
        string g_valueB;
        string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        public KBiHcarg()
        {
        }

        private void InicializaServer()
        {
            this.Set_Appserver(g_valueA, g_valueB);
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1)
                throw new System.Runtime.InteropServices.COMException(g_Txterror);
        }
        public void Set_Appserver(string valueA, string valueB)
        {
            g_valueA = valueA;
            g_valueB = valueB;
            ServiceWrapper<IKactusService> svcWrapper = new ServiceWrapper<IKactusService>(valueA, valueB);

            com = svcWrapper.Channel;
        }
        #region IAppServer Members
        public object AS_ApplyUpdates(
                                        string ProviderName,
                                        object Delta,
                                        int MaxErrors,
                                        out int ErrorCount,
                                        ref object OwnerData
                                     )
        {
            try
            {
                object rslt = null;
                rslt = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                    if (rslt == null)
                        return System.DBNull.Value;
                    else
                        return rslt;

            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                //communication errors have occured, but we may be able to get a new communication channel to send the message again
                //in this scenario, we will try and create a new proxy and retransmit the request

                //initialize appserver
                InicializaServer();

                //retransmit message
                object rslt = null;
                rslt = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                    if (rslt == null)
                        return System.DBNull.Value;
                    else
                        return rslt;
                
            }
            catch (TimeoutException ex)
            {
                //initialize appserver
                InicializaServer();

                //retransmit message
                object rslt = null;
                rslt = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                    if (rslt == null)
                        return System.DBNull.Value;
                    else
                        return rslt;

            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public object AS_GetRecords(
                                        string ProviderName,
                                        int Count,
                                        out int RecsOut,
                                        int Options,
                                        string CommandText,
                                        ref object Params,
                                        ref object OwnerData
                                   )
        {
            if (CommandText == null)
                CommandText = "";

            if (Params is System.DBNull)
                Params = "";

            object[] rgvarParametro;

            if (Params is object[] && !(Params is System.DBNull))
            {
                rgvarParametro = (object[])Params;
            }
            else
            {
                rgvarParametro = new object[1];
                rgvarParametro[0] = Params;
            }
            try
            {
                object rslt;
                rslt = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref rgvarParametro, ref OwnerData);
                Params = "";
                return rslt;
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                //communication errors have occured, but we may be able to get a new communication channel to send the message again
                //in this scenario, we will try and create a new proxy and retransmit the request

                //initialize appserver
                InicializaServer();

                //retransmit message
                object rslt;
                rslt = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref rgvarParametro, ref OwnerData);
                Params = "";
                return rslt;
            }
            catch (TimeoutException ex)
            {
                //initialize appserver
                InicializaServer();

                //retransmit message
                object rslt;
                rslt = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref rgvarParametro, ref OwnerData);
                Params = "";
                return rslt;
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public object AS_DataRequest(
                                        string ProviderName,
                                        object Data
                                    )
        {
            object[] rgvarDatos;
            if (!(Data is System.DBNull))
            {
                rgvarDatos = (object[])Data;
            }
            else
            {
                rgvarDatos = new object[1];
                rgvarDatos[0] = "";
            }
            try
            {
                return com.AS_DataRequest(ProviderName, rgvarDatos);
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException)
            {
                //communication errors have occured, but we may be able to get a new communication channel to send the message again
                //in this scenario, we will try and create a new proxy and retransmit the request

                //initialize appserver
                InicializaServer();

                //retransmit message
                return com.AS_DataRequest(ProviderName, rgvarDatos);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public object AS_GetProviderNames()
        {
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException)
            {
                //communication errors have occurred, but we may be able to get a new communication channel to send the message again
                //in this scenario, we will try and create a new proxy and retransmit the request

                //initialize appserver
                InicializaServer();

                //retransmit message
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public object AS_GetParams(
                                        string ProviderName,
                                        ref object OwnerData
                                  )
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException)
            {
                //communication errors have occurred, but we may be able to get a new communication channel to send the message again
                //in this scenario, we will try and create a new proxy and retransmit the request

                //initialize appserver
                InicializaServer();

                //retransmit message
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public object AS_RowRequest(
                                        string ProviderName,
                                        object Row,
                                        int RequestType,
                                        ref object OwnerData
                                   )
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException)
            {
                //communication errors have occurred, but we may be able to get a new communication channel to send the message again
                //in this scenario, we will try and create a new proxy and retransmit the request

                //initialize appserver
                InicializaServer();

                //retransmit message
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public void AS_Execute(
                                string ProviderName,
                                string CommandText,
                                ref object Params,
                                ref object OwnerData
                              )
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + ex.Message;
                throw new COMException(mensajeError);
            }
        }
        #endregion

        #region IKactusService Members
        public int ProgramLogin(
                                    object p_data_in,
                                    out object p_data_out,
                                    out string p_txtError
                               )
        {
            try
            {
                g_data_in = p_data_in;
                object[] dataIN = (object[])p_data_in;
                object[] dataOUT;
                int rslt = com.ProgramLogin(dataIN, out dataOUT, out p_txtError);
                p_data_out = (object)dataOUT;
                return rslt;
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
               p_data_out =0;
               p_txtError = ex.Message;
               return 0;
            }
            catch (TimeoutException ex)
            {
                p_data_out = 0;
                p_txtError = ex.Message;
                return 0;
            }
            catch (Exception ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }

        }

        public int Generic(
                            object pDataIN,
                            out object pDataOUT
                          )
        {
            object[] dataIN; 
            if (pDataIN is System.DBNull)
            {
                dataIN = new object[1];
                dataIN[0] = "";
            }
            else
            {
                dataIN = (object[])pDataIN;
            }
            try
            {
                object[] dataOUT;
                int ret = com.Generic(dataIN, out dataOUT);
                pDataOUT = (object)dataOUT;
                return ret;
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                string mensajeError = ex.GetType().FullName + Message;
                throw new COMException(mensajeError);
            }
            catch (TimeoutException ex )
            {
                string mensajeError = ex.GetType().FullName + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + ex.Message;
                throw new COMException(mensajeError);
            }
        }
        public DateTime BuscarFechaServidor()
        {
            try
            {
                return (com.BuscarFechaServidor());
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + ex.Message;
                throw new COMException(mensajeError);
            }
        }
        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public void BuscarPathProgramaArreglo(
                                            object pArrPrograma,
                                            string pStParams,
                                            string pStTipUsua,
                                            string pStCodUsua,
                                            out object pDataOUT)
        {
            try
            {
                object[] dataIN = (object[])pArrPrograma;
                object[] dataOUT;
                com.BuscarPathProgramaArreglo(dataIN, pStParams, pStTipUsua, pStCodUsua, out dataOUT);
                pDataOUT = (object)dataOUT;
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public Int32 GenerarRMT(object pDataIN)
        {
            try
            {
                object[] dataIN;
                dataIN = (object[])pDataIN;
                Int32 ret = com.GenerarRMT(dataIN);
                return ret;
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                object[] dataIN;
                dataIN = (object[])pDataIN;
                com.AsignaEmpresa(dataIN);
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (TimeoutException ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + Message;
                throw new COMException(mensajeError);
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + ex.Message;
                throw new COMException(mensajeError);
            }
        }

        public Int32 EjecutarSQL(
                            object pDataIN,
                            out object pDataOUT,
                            out string pStError)
        {
            try
            {
                object[] dataIN;
                dataIN = (object[])pDataIN;
                object[] dataOUT;
                Int32 ret = com.EjecutarSQL(dataIN, out dataOUT, out pStError);
                pDataOUT = (object)dataOUT;
                return ret;
            }
            catch (FaultException ex)
            {
                string mensajeError = ex.Message;
                throw new COMException(mensajeError);
            }
            catch (CommunicationException wave)
            {
                InicializaServer();
                object[] mydataIN;
                mydataIN = (object[])pDataIN;
                object[] mydataOUT;
                Int32 mret = com.EjecutarSQL(mydataIN, out mydataOUT, out pStError);
                pDataOUT = (object)mydataOUT;
                return mret;
            }
            catch (TimeoutException ex)
            {
                InicializaServer();
                object[] mydataIN;
                mydataIN = (object[])pDataIN;
                object[] mydataOUT;
                Int32 mret = com.EjecutarSQL(mydataIN, out mydataOUT, out pStError);
                pDataOUT = (object)mydataOUT;
                return mret;
            }
            catch (Exception ex)
            {
                string mensajeError = ex.GetType().FullName + "  " + ex.Message;
                throw new COMException(mensajeError);
            }
        }
        #endregion

        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }

        #region IDisposable Members
        public void Dispose()
        {
            if (this.com != null)
            {
                if (((IClientChannel)this.com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)this.com).Abort();
                }
                else
                    ((IClientChannel)this.com).Close();

            }
        }
        #endregion


    }
}
