/*
 * Runs the launch sequence: check for a newer app package, make sure resource bundles exist
 * locally, apply numbered resource patches, then start the game. Start compares the remote package
 * version with Config.version_value and either hands off to UpdaterBehaviour or calls onNotUpdate.
 * CheckVersion reads the local resource version, unpacking the bundled AssetBundles.zip on first
 * run. UnzipThen compares that version with the remote one, and update applies patches in order
 * until enterGame runs. The fields localVersion and maxVersion carry versions between these steps,
 * and text holds the status line that OnGUI draws.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using System.IO;


public class Startup : MonoBehaviour
{	
	protected string text = string.Empty;
	protected string localVersion = "0";
	protected string maxVersion = "0";
	/// <summary>
	/// Starts at the built-in version, so the package updater runs only when the parsed remote
	/// value is strictly greater.
	/// </summary>
	protected float apkVersion = Config.version_value;	
	
	/// <summary>
	/// Configs load before Game.initialize, and Time.timeScale is set only after Game.load. The
	/// login scene opens only once ResourceDependenciesHandler calls back.
	/// </summary>
	private void enterGame(){
		AiConfig.loadFromLocal();
		SpriteConfig.loadSprite("/dat/sprite_skill.xml");	
		SkillDataConfig.getInstance();
		Game.timeScale = ParamConfig.getInstance().getParamValue("TimeScale");
		Game.initialize();
		Game.load();
		Time.timeScale = Game.timeScale;
		Handheld.PlayFullScreenMovie ("movie/startup.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);		
		onDependenciesInited = ()=>{
			Application.LoadLevel("LoginScene");
		};	
		ResourceDependenciesHandler.Init(onDependenciesInited);		
	}
	
	private static ResourceDependenciesHandler.Inited onDependenciesInited;
    IEnumerator Start()
    {
		// In the editor the package check is skipped and startup goes straight to the resource
		// check.
		if(Application.isEditor){
			onNotUpdate();
		}else{
			SetText("正在检查更新版本...");
			yield return new WaitForEndOfFrame();
			WWW www = new WWW(Config.res_url + "/apk_version.txt");
	        yield return www;
			
			SetText("发现新版本:" + www.error + "," + www.text);
			
	        // A network error is not fatal, and startup continues with the installed package.
	        if (!string.IsNullOrEmpty(www.error))
	        {
	            this.onNotUpdate();
				
	            yield break;
	        }
	
	        // InvariantCulture makes a value like "1.5" parse with a dot whatever the device
	        // locale is.
	        this.apkVersion = float.Parse(www.text, CultureInfo.InvariantCulture);
	
	        if (this.apkVersion > Config.version_value)
	        {
				SetText("发现新版本:" + apkVersion);
				Debug.Log("发现新版本，更新APK:" + apkVersion);				

				// onNotUpdate is not called on this path, so the rest of startup is left to the
				// updater.
				UpdaterBehaviour updater = new GameObject("Updater").AddComponent<UpdaterBehaviour>();
	            updater.StartUpdate("Startup", Config.version_value, Config.version_value, apkVersion,
	                                            Config.res_url, "client_v" + apkVersion.ToString(CultureInfo.InvariantCulture) + ".apk");
			} else
	        {
	            this.onNotUpdate();
	        }
		}			
	}
	
    private void onNotUpdate()
    {
        base.StartCoroutine(CheckVersion());
    }
	
	IEnumerator CheckVersion()
    {
		SetText("正在检查资源...");
        //本地存储文件夹
        string directory = Application.persistentDataPath;
		Debug.Log("PERSISTEN:" + directory);
        // The file's first line is the installed resource version; if the file is absent,
        // localVersion keeps "0".
        string localVersionfileName = directory + "/AssetBundles - version.txt";
        //如果本地存储的资源已存在，读取本地存储资源中的版本文件，用于文件对比。
        if (File.Exists(localVersionfileName))
        {
            StreamReader sr = File.OpenText(directory + "/AssetBundles - version.txt");
            this.localVersion = sr.ReadLine();
            sr.Close();
            sr.Dispose();
        }
        
        // Points inside the application package's assets folder.
        string filePath = "jar:file://" + Application.dataPath + "!/assets/";

        // "0" means no resources have been unpacked yet, so the bundled archive must be extracted
        // first.
        if (this.localVersion == "0")
        {
			if(Application.platform == RuntimePlatform.Android){
				//解压res到持久化目录
				string unzipText = "正在解压资源...";
				SetText(unzipText + "0%");
				// The callback reports progress, and only at exactly 1 does it read the unpacked
				// version file and continue to UnzipThen.
				AndroidZipper.UnzipAtAssets("AssetBundles.zip", directory, (float progress, int decompressionSize, int totalSize) => {
					SetText(unzipText + ((int)(progress*100)).ToString() + "%");
					if (progress == 1f)
		            {
		                //读取压缩包内版本文件
		                StreamReader sr2 = File.OpenText(directory  + "/AssetBundles - version.txt");
		                this.localVersion = sr2.ReadLine();
		                sr2.Close();
		                sr2.Dispose();
		                StartCoroutine(UnzipThen());
		            }
				});
			}else{
				SetText("正在解压资源...\n大概需要花费2分钟，请耐心等待...");
				string url = filePath + "AssetBundles.zip";
				yield return StartCoroutine(AssetBundleManager.downloadAndUnzip(url, (float progress, int downloadedSize, int totalSize) =>{
		            if (progress == 1f)
		            {
		                //读取压缩包内版本文件
		                StreamReader sr2 = File.OpenText(directory  + "/AssetBundles - version.txt");
		                this.localVersion = sr2.ReadLine();
		                sr2.Close();
		                sr2.Dispose();
		                StartCoroutine(UnzipThen());
		            }
				}));
			}
        } else
        {
            StartCoroutine(UnzipThen());
        }
    }	
	
	void Update(){
		
	}
	
	/// <summary>
	/// Downloads "&lt;version&gt;.zip" and records the version after each archive, so an
	/// interrupted run resumes from the last patch. With local 3 and max 5, it fetches 4.zip,
	/// writes 4, fetches 5.zip, writes 5, then calls enterGame.
	/// </summary>
	private void update(int version){
		int max_version = int.Parse(maxVersion);		
		string url = Config.res_url + "/" + version + ".zip";
				
		StartCoroutine(AssetBundleManager.downloadAndUnzip(url, (float progress, int downloadedSize, int totalSize) =>{
			if (progress == 1f)
            {
				string directory = Application.persistentDataPath;
				string localVersionfileName = directory + "/AssetBundles - version.txt";
                FileInfo localVersionfile = new FileInfo(localVersionfileName);
                StreamWriter sw = localVersionfile.CreateText();
                sw.WriteLine(version.ToString());
                sw.Close();
                sw.Dispose();
				
				if(version < max_version){
					update(version + 1);
					
				}else{
					enterGame();
				}
            }
		}));		
	}
	
	IEnumerator UnzipThen(){
		if(Application.isEditor){
			enterGame();
			yield break;
		}
		
		// The remote file holds the latest resource version as a single integer.
		WWW www = new WWW(Config.res_url + "/version.txt");
        yield return www;
        // If the remote version cannot be fetched, patching is skipped.
        if (!string.IsNullOrEmpty(www.error))
        {
			ResourceDependenciesHandler.Init(()=>{
				enterGame();
			});
            yield break;
        }

        this.maxVersion = www.text;

        int max_version;
        int cur_version;
        // Patching starts only if both values parse as integers and the remote one is newer; for
        // example max "7" with local "5" calls update(6).
        if (int.TryParse(this.maxVersion, out max_version) && int.TryParse(this.localVersion, out cur_version) && max_version > cur_version)
        {
			update(cur_version + 1);
		} else
        {
            this.enterGame();
        }
	}
	
    private void SetText(string text)
    {
        this.text = text;
    }

    private void OnGUI()
    {
        // Redraws the current status text every GUI pass at a fixed screen rectangle.
        GUI.Label(new Rect(100, 100, 600, 150), text);
    }
}
