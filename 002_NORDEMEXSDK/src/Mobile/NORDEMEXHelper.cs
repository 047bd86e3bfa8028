/*
 * Sets up one shared helper that configures logging and builds a hyper store: a local file store,
 * a remote network store, or a network store behind a local cache. The chosen store is wrapped in
 * an extensible sink, published as HyperStore, and given a media export extender. A convert-upload
 * job runs in a fixed order. One of the Initialize methods must run first, then
 * CreateConvertUploadJob, MovieToAssetAsync and UploadAssetToNodeAsync. MovieToAssetAsync imports
 * the movie as an asset and registers the job by asset id in a locked dictionary. The upload waits
 * until OnItemProgress reaches 100 percent, then finishes and unregisters the job.
 */
#define DEBUG
using System;
using System.IO;

using System.Threading.Tasks;

using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

using Matrix.Common.Core;

using NORDEMEX.Infrastructure.Common;
using NORDEMEX.Infrastructure.Common.Collections;

using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.Infrastructure.HyperMedia.Network.Hls;

namespace NORDEMEX.SDK.Mobile
{
    /// <summary>
    /// Main SDK Helper
    /// </summary>
    public class NORDEMEXHelper
    {
        #region Public members

        /// <summary>
        /// Created eagerly, and the constructor is private, so this is the only instance; creating
        /// it sets up logging.
        /// </summary>
        public static NORDEMEXHelper Instance = new NORDEMEXHelper();

        /// <summary>
        /// Null until OnStoreCreated runs through one of the Initialize methods; StartHlsProxy,
        /// MovieToAssetAsync and CreateConvertUploadJob read it.
        /// </summary>
        public IHyperArgsExtensibleSink HyperStore;
        /// <summary>
        /// Holds the network store that sits behind the cache; only InitializeCacheStore sets it.
        /// </summary>
        public NetStore test;


        #endregion

        #region Ctor/Dtor

        private NORDEMEXHelper()
        {

            // Logging is configured before anything else so later store and sync messages reach
            // the sinks.
            this.InitializeLogging();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the default logger, then a console sink filtered from Debug upward; neither
        /// InitAsync result is awaited.
        /// </summary>
        public void InitializeLogging()
        {
            // First the default
            Logger.Instance.InitAsync(new LoggerConfig() { });

            // Then we add the custom console
            ConsoleLogger consoleLogger = new ConsoleLogger(includeDebugOutput: true);
            consoleLogger.InitAsync(new LoggerConfig()
                    {
                        MinTypeFilter = Logger.LogEntry.Types.Debug,
                    });

            Logger.Instance.AddSink(consoleLogger);
        }

        /// <summary>
        /// Builds a file store that keeps one folder per asset under the given root, logs its
        /// reports and hands it to OnStoreCreated.
        /// </summary>
        public void Initialize(string LocalFolderRoot)
        {
            ReflectionHelper.GatherExtraNativeAssemblies();

            FileStore basicStore = new FileStore(
           FileStoreBaseConfig.FolderModes.OnePerAsset, LocalFolderRoot);

            basicStore.ActionReport += (emitter, report) =>
            {
                // Reports whose subject is Defaults are dropped; every other report is logged.
                if (report.Subject != HyperStoreActionReport.Subjects.Defaults)
                    Logger.Instance.Info("FileStore report {0}", report.ToString());

            };

            OnStoreCreated(basicStore);
        }

        /// <summary>
        /// Same as Initialize(root), using the store's default root folder.
        /// </summary>
        public void Initialize()
        {
            string LocalFolderRoot = FileStore.DefaultHyperStoreRootFolder;
           this.Initialize(LocalFolderRoot);
        }

        /// <summary>
        /// Initialize a remote connection to a server 
        /// </summary>
        /// <param name="inProtocol">[http]</param>
        /// <param name="inServer">[DNS-name]</param>
        /// <param name="inPort">[8080]</param>
        public void InitializeRemote(string inProtocol, string inServer, string inPort)
        {
            ReflectionHelper.GatherExtraNativeAssemblies();

            var serverUri = new Uri(string.Format("{0}://{1}:{2}", inProtocol, inServer, inPort));

            // Only the connection's EndPoint is used, to address the network store.
            RemoteConnection connection = RemoteConnectionProvider.Instance.ObtainConnection(serverUri);

            NetStore networkStore = new NetStore(
                        connection.EndPoint
                        );

            networkStore.ActionReport += (emitter, report) =>
            {
                if (report.Subject != HyperStoreActionReport.Subjects.Defaults)
                    Logger.Instance.Info("FileStore report {0}", report.ToString());

            };

            OnStoreCreated(networkStore);
        }

        /// <summary>
        /// Initialize a remote connection to a server which it acts as a cache server
        /// </summary>
        /// <param name="inProtocol">[http]</param>
        /// <param name="inServer">[DNS-name]</param>
        /// <param name="inPort">[8080]</param>
        public void InitializeCacheStore(string inProtocol, string inServer, string inPort)
        {
            ReflectionHelper.GatherExtraNativeAssemblies();

            // The cache keeps its local copies under the default root folder.
            var LocalFolderRoot = FileStore.DefaultHyperStoreRootFolder;

            var serverUri = new Uri(string.Format("{0}://{1}:{2}", inProtocol, inServer, inPort));

            RemoteConnection connection = RemoteConnectionProvider.Instance.ObtainConnection(serverUri);

            NetStore networkStore = new NetStore(
                         connection.EndPoint
                         );

            networkStore.ActionReport += (emitter, report) =>
            {
                if (report.Subject != HyperStoreActionReport.Subjects.Defaults)
                    Logger.Instance.Info("FileStore report {0}", report.ToString());
            };

            this.test = networkStore;

            // The cache store, not the network store, is what gets wrapped and published.
            var cacheStore = new CacheStore(networkStore, LocalFolderRoot);
            
            OnStoreCreated(cacheStore);

        }

        /// <summary>
        /// Wraps the given store in a new extensible sink as its first extender and publishes the
        /// sink as HyperStore. It then initializes a media export extender as static root and adds
        /// it. The cast throws if the store does not implement IHyperStoreExtender.
        /// </summary>
        public void OnStoreCreated(IHyperArgsSink basicStore)
        {
            HyperExtensibleSink targetStore = new HyperExtensibleSink();
            targetStore.InitAsync(new HyperExtensibleSinkConfig());

            // Installing extenders

            targetStore.AddExtender((IHyperStoreExtender)basicStore);

            // HyperStore is assigned before the media export extender is added, so a reader in
            // between sees the sink without it.
            HyperStore = targetStore;

            var mediaExport = new MediaExportExtender();

            // Waits at most three seconds; Wait returns false on timeout and the extender is added
            // either way.
            mediaExport.ExecuteAsync(new InitArgs()
            {
                InitMode = InitArgs.InitModes.AsStaticRoot,
            }).AsTask().Wait(TimeSpan.FromSeconds(3));

            targetStore.AddExtender(mediaExport);
        }


        /// <summary>
        /// Serves the current HyperStore over HLS on the given port, 8080 by default; the store is
        /// set before InitAsync and Start.
        /// </summary>
        public void StartHlsProxy(int inPort = 8080)
        {
            HlsNetStoreServer server = new HlsNetStoreServer();
            server.SetStore(this.HyperStore);
            server.InitAsync(new HlsNetStoreServerConfig() 
            {
               Port = inPort
            });

            server.Start();
        }

        /// <summary>
        /// Jobs waiting for upload, keyed by asset id; every access goes through objlock.
        /// </summary>
        private Dictionary<HyperId, NORDEMEXConvertUploadJob> activeJobs =
            new Dictionary<HyperId, NORDEMEXConvertUploadJob>();
        private object objlock = new object();
        public void AddConvertUploadJob(HyperId hid, NORDEMEXConvertUploadJob job)
        {
            lock (objlock)
            {
                // A duplicate id keeps the first job, and the new one is not stored.
                if (activeJobs.ContainsKey(hid) != true)
                {
                    this.activeJobs.Add(hid, job);
                }
            }
        }

        /// <summary>
        /// Returns null when no job is registered under the id.
        /// </summary>
        public NORDEMEXConvertUploadJob GetConvertUploadJob(HyperId hid)
        {
            lock (objlock)
            {
                if (activeJobs.ContainsKey(hid) == true)
                    return this.activeJobs[hid];
            }
            return null;
        }

        public void RemoveConvertUploadJob(HyperId hid)
        {
            lock (objlock)
            {
                if (activeJobs.ContainsKey(hid) == true)
                    this.activeJobs.Remove(hid);
            }
        }

        /// <summary>
        /// Progress handler for each job's synchronizer. It records the percentage and returns
        /// below 100. At 100 it may request cache generation, signals upload completion, disposes
        /// the synchronizer and unregisters the job, so later events for the same id stop at the
        /// null check.
        /// </summary>
        async void OnItemProgress(HyperStoreSynchronizer sync, HyperStoreSynchronizer.SyncItem item, float percentage)
        {
            Logger.Instance.Info("Sync Progress: " + percentage + "%");

            NORDEMEXConvertUploadJob job = this.GetConvertUploadJob(item.HyperId.Value);
            // Items without a registered job are ignored after logging, for example when the job
            // was not marked for upload after convert.
            if (job == null) return;

            job.UploadPercentage = percentage;

            if (percentage < 100)
                return; 
            if (job.CacheTSFileAfterUpload)
            {
                // Asks for video and audio TS caches that replace existing ones, plus a thumbnail
                // from the primary track that keeps any existing one.
                var generateArgs = new GenerateAssetCacheArgs()
                {
                    AssetId = item.HyperId.Value.AssetId.Value,
                    Models = new AssetCacheModel[] {
                        new TSCacheModel()
                        {
                            OverrideExisting = true,
                            TrackUriBase = "http://media-cdn.example/",
                            AudioVideoMode = TSCacheModel.TSAudioVideoModes.Video 
                        },
                        new TSCacheModel()
                        {
                            OverrideExisting = true,
                            TrackUriBase = "http://media-cdn.example/",
                            AudioVideoMode = TSCacheModel.TSAudioVideoModes.Audio 
                        },
                        new ThumbnailCacheModel()
                        {
                            OverrideExisting = false,
                            Mode = ThumbnailCacheModel.Modes.PrimaryAssetTrack,
                        },
                    },

                };

                // Not awaited, so upload completion is signalled without waiting for cache
                // generation.
                job.RemoteNetHyperStore.ExecuteAsync(generateArgs);
            }


            // Releases the caller awaiting UploadAssetToNodeAsync; TrySetResult does not throw if
            // the result is already set.
            job.UploadTaskComplete.TrySetResult(true);
            
            if (job.HyperSynchronizer != null)
            {
                job.HyperSynchronizer.Dispose();
                // Cleared so later cancel or upload calls on this job find no synchronizer.
                job.HyperSynchronizer = null;

            }
            
            this.RemoveConvertUploadJob(item.HyperId.Value);


        }

        /// <summary>
        /// Builds a job whose synchronizer copies from the local HyperStore to the given server.
        /// Any exception is logged and passed on to the caller.
        /// </summary>
        public NORDEMEXConvertUploadJob CreateConvertUploadJob(string localMovieFileName, string inProtocol, string inServer, string inPort)
        {
            // Any failure, such as a malformed URI, is logged and rethrown with its original
            // stack.
            try
            {

                var job = new NORDEMEXConvertUploadJob();
                job.LocalFileName = localMovieFileName;

                job.UploadServerProtocol = inProtocol;
                job.UploadServerDns = inServer;
                job.UploadServerPort = inPort;

                var serverUri = new Uri(string.Format("{0}://{1}:{2}", inProtocol, inServer, inPort));

                RemoteConnection connection = RemoteConnectionProvider.Instance.ObtainConnection(serverUri);

                job.RemoteNetHyperStore = new NetStore(
                            connection.EndPoint
                            );



                job.HyperSynchronizer = new HyperStoreSynchronizer();
                // Source is this.HyperStore and target is the remote store, so an Initialize
                // method must have run first.
                job.HyperSynchronizer.Init(this.HyperStore,
                                                    job.RemoteNetHyperStore
                                                    );

                job.HyperSynchronizer.Completed += AssetSynchronizerFinised;
                job.HyperSynchronizer.OnMessage += (synchronizer, message) =>
                    {
                        Logger.Instance.Info("Sync: " + message);
                    };
                job.HyperSynchronizer.OnItemProgress += OnItemProgress;

                return job;

            }
            catch (Exception exc0)
            {
                Logger.Instance.Info("CreateConvertUploadJob failed {0}", exc0.ToString());
                throw;
            }
        }

        public async Task<bool> MovieToAssetAsync(NORDEMEXConvertUploadJob job)
        {
            byte[] buffer = null;
            // A supplied stream takes precedence over the file name; the name defaults to
            // "StreamOnly" when it is null or empty.
            if (job.LocalFileStream != null)
            {
                buffer = new byte[job.LocalFileStream.Length];
                job.LocalFileStream.Read(buffer, 0, (int)job.LocalFileStream.Length);
                if ((job.LocalFileName == null) ||
                    string.IsNullOrEmpty(job.LocalFileName))
                {
                    job.LocalFileName = "StreamOnly";
                }
            }
            else
            {
                try
                {
                    // Any read failure, including a missing file or null name, marks the job
                    // unsuccessful and returns false.
                    buffer = System.IO.File.ReadAllBytes(job.LocalFileName);
                }
                catch
                {
                    job.SuccessfulAssetCreation = false;
                    return false;
                }
            }

            // The whole file is sent as one final part, number 0, under a fresh operation id, and
            // the call waits for ingest to finish.
            var importMP4Args = new ImportMP4Args()
            {
                FileName = job.LocalFileName,
                WaitForIngestComplete = true,
                FileData = buffer,
                FilePart = 0,
                FileOperationId = Guid.NewGuid().ToString(),
                IsFinalFilePart = true,
            };

            var result = await this.HyperStore.ExecuteAsync(importMP4Args).AsTask();

            // Success is judged from the args' ExecutionResult_, not from the returned value.
            if (importMP4Args.ExecutionResult_.IsFailure)
            {
                job.SuccessfulAssetCreation = false;
                return false;
            }

            job.SuccessfulAssetCreation = true;
            // CallbackResult carries the id of the newly imported asset.
            var retrieveAssetArgs = new RetrieveAssetArgs()
            {
                AssetId = importMP4Args.CallbackResult.Value
            };

            var hyperasset = await this.HyperStore.ExecuteAsync(retrieveAssetArgs).AsTask();


            job.LocalAsset = hyperasset;
            if (job.UploadAfterConvert)
            {
                int standardRotation = 0;
                // Read from the default video track's metadata; a missing or non-numeric value
                // makes int.Parse throw.
                standardRotation = int.Parse(job.LocalAsset.DefaultVideoTrack.MetaData.Default.GetString(HyperTrack.VideoRotationDegreesName));
                job.StandardRotation = standardRotation;

                // Registered under the asset id so OnItemProgress and CancelMovieToAssetAsync can
                // find the job.
                var hid = new HyperId(null, job.LocalAsset.Id, null, null, null);

                this.AddConvertUploadJob(hid, job);
            }
            else
            {
                // Without upload the synchronizer is no longer needed and is disposed under the
                // job's lock.
                lock (job.objlock)
                {
                    if (job.HyperSynchronizer != null)
                    {
                        job.HyperSynchronizer.Dispose();
                        job.HyperSynchronizer = null;

                    }
                }
            }

            // Set only on success; the failure paths return earlier without signalling.
            job.AssetTaskComplete.TrySetResult(true);
            return true;
        }

        /// <summary>
        /// Disposes the synchronizer of a registered job under its lock; the job stays registered
        /// and UploadTaskComplete is not set here.
        /// </summary>
        public void CancelMovieToAssetAsync(HyperId item)
        {
            NORDEMEXConvertUploadJob job = this.GetConvertUploadJob(item);
            if (job == null)
                return;
            lock (job.objlock)
            {
                if (job.HyperSynchronizer != null)
                {
                    job.HyperSynchronizer.Dispose();
                    job.HyperSynchronizer = null;

                }
            }
        }

        
        /// <summary>
        /// Enqueues the asset imported by MovieToAssetAsync, which must have set LocalAsset, then
        /// awaits UploadTaskComplete, which OnItemProgress sets at 100 percent.
        /// </summary>
        public async Task<bool> UploadAssetToNodeAsync(NORDEMEXConvertUploadJob job)
        {
            lock (job.objlock)
            {
                if (job.HyperSynchronizer != null)
                {
                    var hyperId = new HyperId(job.LocalAsset.Id, null, null, null);

                    var syncItem = new HyperStoreSynchronizer.SyncItem(hyperId);
                    job.HyperSynchronizer.EnqueueSyncItem(syncItem);
                }
            }

            var result = await job.UploadTaskComplete.Task;
            return result;
        }


        /// <summary>
        /// Subscribed to the synchronizer's Completed event and does nothing; completion is driven
        /// by OnItemProgress.
        /// </summary>
        public void AssetSynchronizerFinised(HyperStoreSynchronizer synchronizer)
        {
        }
        #endregion Public methods
    }
}
