/*
 * Replaces the attached terrain's heights with a random smooth landscape and stands the player and
 * the enemy fortress on it. When terrainFlag is set, gauss fills a frequency spectrum with random
 * phases and with amplitudes that fall with frequency. fft2 turns that spectrum into a height
 * grid, and fractal rescales the grid into the range 0 to height. The heightmap saved at the start
 * is written back on quit and on destroy.
 */
using UnityEngine;

[RequireComponent (typeof(Terrain))]

public class TerrainScript : MonoBehaviour {

	private float[,] heightsOrg;
	private float[,] heights;
	private Terrain terrain;
	private int w;
	private int h;
	/// <summary>
	/// Number of low spatial frequencies gauss fills on each axis; higher ones stay zero, which
	/// smooths the surface.
	/// </summary>
	private int elem_cnt = 64;
	public bool terrainFlag;

	//砂山を生成
	// Use this for initialization
	void Awake () {
		terrain = GetComponent<Terrain>();
		w = terrain.terrainData.heightmapWidth;
		h = terrain.terrainData.heightmapHeight;
		heightsOrg = terrain.terrainData.GetHeights(0,0,w,h);

		//地形表示する
		if(terrainFlag == true)
		{
			heights = terrain.terrainData.GetHeights(0,0,w,h);
			// Needs a heightmap at least 512 samples per side, since fractal fills a 512 by 512
			// block.
			fractal(512,1.5f,0.3f,heights);
			terrain.terrainData.SetHeights(0,0,heights);
		}
		//プレイヤーのスポーン位置をTarrain上に
		GameObject player = GameObject.Find("Player");
		Vector3 pos = player.transform.position;
		// World x and z are cast to int and used directly as heightmap sample indices.
		pos.y = terrain.terrainData.GetHeight((int)player.transform.position.x, (int)player.transform.position.z);
		player.transform.position = pos;

		//エネミー要塞スポーン位置をTarrain上に
		GameObject enemy = GameObject.Find("EnemyFortress");
		Vector3 pos2 = enemy.transform.position;
		pos2.y = terrain.terrainData.GetHeight((int)enemy.transform.position.x, (int)enemy.transform.position.z);
		enemy.transform.position = pos2;
	}

	//=====使っていない画一的な砂山作成=======
	// 高さ height の市松状の砂山
	private void fractal2(int n, float h, float height, float[,] buf)
	{
		int i;
		int j;
		for (i = 0 ; i < n ; i++)
		{
			for (j = 0 ; j < n ; j++)
			{
				buf[i,j] = ((i/10 + j/10) % 2) * height;
			}
		}
	}
	//（スムーズな）砂山の作成
	// h : 粗さ（1 + 2Hの H 部分）, height : 高さ <= 1
	private void fractal(int n, float h, float height, float[,] buf)
	{
		System.DateTime dt = System.DateTime.Now;

		float[,] ar = new float[n,n];
		float[,] ai = new float[n,n];
		//n...整数値　h...浮動小数点数1~3くらい　gauss...画一的いじくる配列　ar..高さマップ配列　ai..計算用
		gauss(ar, ai, n, h);
		fft2(ar, ai, n, 1);
		int i;
		int j;
		float max = Mathf.NegativeInfinity;//最大値
		float min = Mathf.Infinity;
		for (i = 0 ; i < n ; i++)
		{
			for (j = 0 ; j < n ; j++)
			{
				min = Mathf.Min(min, ar[i,j]);
				max = Mathf.Max(max, ar[i,j]);
			}
		}
		//配列の値を決められた高さの範囲内に収める
		for (i = 0 ; i < n ; i++)
		{
			for (j = 0 ; j < n ; j++)
			{
				// Maps the real part linearly onto 0 to height; with min -2, max 2 and height 0.3,
				// a value of 0 becomes 2 * 0.3 / 4 = 0.15.
				buf[i,j] = (ar[i,j] - min) * height / (max - min);
			}
		}
		Debug.Log("> max = " + max + ", min = " + min + ", time = " + (System.DateTime.Now - dt));
	}

	void gauss(float[,] ar, float[,] ai, int n, float h)
	{
		//乱数の和で正規分布もどきを作る
		int n_rand = 4;
		int subharm = 1;
		// Four uniform draws sum to mean 2 and variance 1/3, and gauss_add ≈ 3.464 with gauss_fac
		// ≈ 1.732 shift and scale that sum to mean 0 and variance 1.
		float gauss_add = Mathf.Sqrt(3.0f * n_rand);
		float gauss_fac = 2.0f * gauss_add / (n_rand * subharm);
		
		int elemcnt = elem_cnt;	// 空間周波数の数

		// 粗さ係数 h で高さ 1 の gauss状 の砂山 (階段状)
		int i;
		int j;
		float pha;
		float rho;
		float arr;
		float aii;
		for (i = 0 ; i <= n / 2 ; i++)
		{
			for (j = 0 ; j <= n / 2 ; j++)
			{
				// 乱数部分 : 位相成分をランダムに
				pha = 2.0f * Mathf.PI * UnityEngine.Random.value / subharm;

				// 大きさ分布 : 空間周波数で正規化
				if (i >= 1 && j >= 1)
				{
					// With h = 1.5, i = j = 1 gives 2^-1.25 ≈ 0.42 times a normal draw; row 0 and
					// column 0, the constant term included, get zero.
					rho = Mathf.Pow(i*i+j*j,-(h+1)/2) * gauss1(n_rand,gauss_add,gauss_fac);
				}
				else
				{
					rho = 0;
				}

				// 実数部分と虚数部分
				arr = rho * Mathf.Cos(pha);
				aii = rho * Mathf.Sin(pha);

				// 対称性を持たせて指定範囲で平坦
				if (i <= elemcnt && j <= elemcnt)
				{
					ar[i,j] = arr;
					ai[i,j] = aii;
					// Mirrors each entry to (n-i, n-j), with index 0 mapping to itself, and gives
					// it the conjugate phase, so the transformed grid is real and fractal reads
					// only ar.
					int d1 = i < 1 ? 0 : n - i;
					int d2 = j < 1 ? 0 : n - j;
					ar[d1,d2] = arr;
					ai[d1,d2] = -aii;
				}
			}
		}

		// 尾根の山
		for (i = 1 ; i < n / 2 ; i++)
		{
			for (j = 1 ; j < n / 2 ; j++)
			{
				// 乱数部分 : 位相成分をランダムに
				pha = 2.0f * Mathf.PI * UnityEngine.Random.value / subharm;

				// 大きさ分布 : 空間周波数で正規化
				rho = Mathf.Pow(i*i+j*j,-(h+1)/2) * gauss1(n_rand,gauss_add,gauss_fac);

				// 実数部分と虚数部分
				arr = rho * Mathf.Cos(pha);
				aii = rho * Mathf.Sin(pha);

				// 対称性を持たせて指定範囲で平坦
				if (i < elemcnt && j < elemcnt)
				{
					ar[i,n-j] = arr;		ai[i,n-j] = aii;
					ar[n-i,j] = arr;		ai[n-i,j] = -aii;
				}
			}
		}
	}

	float gauss1(int n_rand, float gauss_add, float gauss_fac)
	{
		float urand = 0.0f;
		int i;
		for (i = 0 ; i < n_rand ; i++)
		{
			urand += UnityEngine.Random.value;
		}
		return gauss_fac * urand - gauss_add;
	}

	/// <summary>
	/// In-place complex FFT for power-of-two n: butterflies on blocks of size n, n/2, ..., 2 leave
	/// the output in bit-reversed order, the loop below reorders it, and sign 1 also divides by n.
	/// </summary>
	void fft1(float[] ar, float[] ai, int n, int nb, int sign)
	{
		// フーリエ変換（バタフライ演算）
		int m;
		int i;
		int j;
		int ii;
		int ij;
		int k;

		for(m= n ;m>= 2 ;m /=2)
		{
			for(j=0;j<m/2;j++)
			{
				float th = Mathf.Cos(j*Mathf.PI/(m/2));
				float ph = Mathf.Sin(j*Mathf.PI/(m/2))*sign;
				for(i=m;i<=n;i+=m)
				{
					ii=i+(j-m);
					ij=ii+m/2;
					float x0=ar[ii];
					float x1=ar[ij];
					float y0=ai[ii];
					float y1=ai[ij];
					ar[ii] = x0+x1;
					ai[ii] = y0+y1;
					ar[ij] = (x0-x1)*th-(y0-y1)*ph;
					ai[ij] = (y0-y1)*th+(x0-x1)*ph;
				}
			}
		}	
		// ビット反転順に並べ替え
		i=j=0;
		for (; i < n-1; i++) {
			if (i < j) {
				float xx0=ar[j];
				float yy0=ai[j];
				ar[j]=ar[i];
				ai[j]=ai[i];
				ar[i]=xx0;
				ai[i]=yy0;
			}
			// Steps j through bit-reversed order; for n = 8 the j values for i = 0 to 6 are 0, 4,
			// 2, 6, 1, 5, 3, and swapping only when i < j moves each pair once.
			for (k= n >> 1 ;k<=j ; j-=k , k >>= 1);
			j+=k;
		}

		if (sign == 1) {
			for (i = 0 ; i < n ; i++)
			{
				ar[i] /= n;
				ai[i] /= n;
			}
		}
	}

	//2次元フーリエ変換
	void fft2(float[,] ar, float[,] ai, int n, int sign)
	{
		int nb=(int)(Mathf.Log(n)/Mathf.Log(2.0f));

		float[] br = new float[n];
		float[] bi = new float[n];

		int i,j;

		// Transforms every column, then every row, giving the 2D transform of the square arrays.
		for(j=0;j<n;++j)
		{
			for(i=0;i<n;++i)
			{
				br[i]=ar[i,j];
				bi[i]=ai[i,j];
			}
			fft1(br,bi,n,nb,sign);
			for(i=0;i<n;++i)
			{
				ar[i,j]=br[i];
				ai[i,j]=bi[i];
			}
		}
		for(i=0;i<n;++i)
		{
			for(j=0;j<n;++j)
			{
				br[j]=ar[i,j];
				bi[j]=ai[i,j];
			}

			fft1(br,bi,n,nb,sign);

			for(j=0;j<n;++j)
			{
				ar[i,j]=br[j];
				ai[i,j]=bi[j];
			}
		}

	}

	public void OnApplicationQuit()
	{
		terrain.terrainData.SetHeights(0,0,heightsOrg);
	}

	public void OnDestroy()
	{
		terrain.terrainData.SetHeights(0,0,heightsOrg);
	}
}
