/*
 * Fills a 32×32 height grid by recursive midpoint subdivision from four random corner heights,
 * then stacks block prefabs in each column up to the height scaled to 16 levels, recording filled
 * cells in map.
 */
using UnityEngine;

public class TerrainCreate : MonoBehaviour
{      
		const int MAPHEIGHT=16;
		const int MAPSIZE=32;
		const int MINSIZE=1;
		const float MIN=0.0f;
		const float MAX=1.0f;
    
		public GameObject blockPrefab;
    
		float[,] gene_map;
		int[,,] map;

    void Awake()
    {
        gene_map = new float[MAPSIZE,MAPSIZE];
        map = new int[MAPSIZE,MAPSIZE,MAPHEIGHT];
        
        
        generateHeightmap(0, 0, MAPSIZE, Random.Range(0.0f,1.0f), Random.Range(0.0f,1.0f), Random.Range(0.0f,1.0f), Random.Range(0.0f,1.0f));
        //生成された0.0f~1.0fの高さのグレースケールマップを//
        //指定されたブロックの数で再度マップを生す  
        
        for(int x=0; x<MAPSIZE; x++)
        {
            for(int z=0; z<MAPSIZE; z++)
            {
                // For example, height 0.4 gives 6.4, rounded to 6 blocks at y 0–5.
                int max_height = Mathf.RoundToInt(gene_map[x, z] * MAPHEIGHT);
                for (int y = 0; y < max_height; y++)
                {
                    map[x,z,y] = 1;
                    // Grid x becomes world z and grid z becomes world x.
                    Vector3 pos = new Vector3(z, y, x);
                    Quaternion qua = transform.rotation;


                    Instantiate(blockPrefab, pos, qua);
                }
            }
        }
    }
      
    void Update () {     
    }
    
    //マップの高さデータをランダムに加算加算するのを最小サイズ未満に繰り返す//
		void generateHeightmap(int x,int y,int size,float tl,float tr,float bl,float br) {
			// With MINSIZE 1, size halves 32, 16 … 1, 0; the four size-0 calls from a size-1
			// square all write the same cell, so the last one's average stays.
			if (size < MINSIZE) { //最小サイズより小さくなったら平均値のみで設定して終わる
					gene_map[x,y]=(tl+tr+bl+br)/4;   
			} else { 
					float z = (tl+tr+bl+br)/4 + getRandomHeight(size); //左上から右下四つ足した平均に加算値
					if (z < MIN) { //境界値を超えない様にする
							z = MIN; 
					}
					if (MAX < z) { 
							z = MAX; 
					}   
					float a = (tl+tr)/2; //面に対して中点を追加し残りは境界になる
					float b = (bl+br)/2;
					float c = (tl+bl)/2;
					float d = (tr+br)/2;      
					size /= 2;
					generateHeightmap(x, y, size, tl, a, c, z);
					generateHeightmap(x+size, y, size, a, tr, z, d);
					generateHeightmap(x, y+size, size, c, z, bl, b);
					generateHeightmap(x+size, y+size, size, z, d, b, br);
					}
		}
    public float getRandomHeight(float val) {
        // The offset lies within ±0.5 × size / 32, e.g. ±0.5 at size 32 and ±0.03125 at size 2.
        return ((Random.Range(0.0f,1.0f) - 0.5f) * val / MAPSIZE) ;
    }
}
