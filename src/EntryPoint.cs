/*
 * Plugin entry point that wires startup and shutdown around a shared stack of subscriptions. The
 * constructor configures Serilog with a Sentry sink and an iiko log sink, initializes the SailPlay
 * context and the view session, then hands the stack to Main.Run. Dispose reverses this: it stops
 * Main, pops and disposes every subscription, shuts down the view session and flushes Serilog.
 */
using Awesome.Iiko.ViewSession;
using Plugin.Extensions;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Data.Organization;
using Sentry;
using Serilog;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Plugin
{
    [PluginLicenseModuleId(Consts.PluginLicenseModuleId)]
    public sealed class EntryPoint : IFrontPlugin
    {
        /// <summary>
        /// Filled by Main.Run and drained by Dispose; being a stack, the newest subscription is
        /// disposed first.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;

        public EntryPoint()
        {
            subscriptions = new Stack<IDisposable>();

            try
            {
                // The logger is configured before anything else, so messages from the later
                // startup steps already reach Sentry and the iiko log.
                InitializeComponents();
                ViewSession.Initialize();
                Plugin.SailPlay.Main.Run(subscriptions, Consts.ProjectName, Consts.ReleaseType, Consts.ReleaseVersion);

                Log.Warning("Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}", Consts.ProjectName, Consts.ReleaseVersion, Consts.ReleaseType);
            }
            catch (Exception e)
            {
                // Startup failures are logged and swallowed, so the plugin still loads;
                // subscriptions pushed before the failure are still disposed in Dispose.
                PluginContext.Log.Error(e.Message, e);
            }
        }

        private void InitializeComponents()
        {
            InitializeLogger();
            Plugin.SailPlay.PluginContext.Initialize();
        }

        private static void InitializeLogger()
        {
            // Warning and above become Sentry events, while Information and above are kept as up
            // to 100 breadcrumbs attached to them.
            Log.Logger = new LoggerConfiguration()
                .Enrich.WithProperty("ProjectName", Consts.ProjectName)
                .Enrich.WithProperty("SourceName", Consts.SourceName)
                .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
                .WriteTo.Sentry(item =>
                {
                    item.Dsn = Consts.SentryDsn;
                    item.SendDefaultPii = true;
                    item.StackTraceMode = StackTraceMode.Enhanced;
                    item.MaxBreadcrumbs = 100;
                    item.Environment = Consts.ReleaseType;
                    item.Release = Consts.ReleaseVersion;
                    item.MinimumBreadcrumbLevel = LogEventLevel.Information;
                    item.MinimumEventLevel = LogEventLevel.Warning;
                    item.DefaultTags.Add("ProjectName", Consts.ProjectName);
                    item.DefaultTags.Add("SourceName", Consts.SourceName);
                    item.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
                    item.DefaultTags.Add("ReleaseType", Consts.ReleaseType);
                    AddIikoTags(item);
                })
                .WriteTo.IikoSink()
                .CreateLogger();
        }

        private static void AddIikoTags(Sentry.Serilog.SentrySerilogOptions item)
        {
            // Terminal and restaurant are read once, when the logger is built, so these tags stay
            // fixed for the logger's lifetime.
            ITerminal hostTerminal = PluginContext.Operations.GetHostTerminal();
            item.DefaultTags.Add("TerminalId", hostTerminal.Id.ToString());
            item.DefaultTags.Add("TerminalName", hostTerminal.Name);

            IRestaurant hostRestaurant = PluginContext.Operations.GetHostRestaurant();

            item.DefaultTags.Add("RestaurantName", hostRestaurant.Name);
            item.DefaultTags.Add("DepartmentCode", hostRestaurant.DepartmentCode);
        }

        public void Dispose()
        {
            try
            {
                Plugin.SailPlay.Main.Stop();
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException) { }
            catch (Exception exc)
            {
                PluginContext.Log.Error(exc.Message, exc);
            }
            finally
            {
                // Each Dispose has its own try, so one failing subscription does not stop the rest
                // from being released.
                while (subscriptions.Any())
                {
                    try
                    {
                        subscriptions.Pop().Dispose();
                    }
                    catch (System.Runtime.InteropServices.InvalidComObjectException) { }
                    catch (Exception e) { PluginContext.Log.Error(e.Message, e); }
                }

                try
                {
                    ViewSession.Shutdown();
                }
                catch (Exception e)
                {
                    PluginContext.Log.Error(e.Message, e);
                }

                // Sends any buffered Serilog events, including those bound for Sentry, before the
                // plugin goes away.
                Log.CloseAndFlush();
                PluginContext.Log.Info("Plugin stopped.");
            }
        }
    }
}
