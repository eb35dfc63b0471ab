using UnityEngine;

//数字控制

public class NumberCrol : MonoBehaviour {

    public tk2dSprite number;
    public float numberInterval;
    public string[] numberId;
    int digitCount;
    GameObject[] digits = new GameObject[0];//上次显示的数字
	// Use this for initialization
	void Start () {
        number = GetComponent<tk2dSprite>();
	}
    void OnEnable()
    {
        digitCount = 1;
    }
    void Update()
    {
        
    }
    /// <summary>
    /// Shows num as one sprite per digit, centred on this object's x and spaced numberInterval
    /// apart.
    /// </summary>
    public void NumberUpdate(int num)
    {
        // Only this number's digits are shown: the last call's go first.
        foreach (GameObject old in digits) Destroy(old);
        digitCount = 1;
        NumberDigit(num);
        //获得数字总位数
        
        float[] pos = new float[digitCount];//计算每位数字的坐标
        int[] everyNumber = new int[digitCount];//每位数字

        int j=0;
        int n=0;
        for (int p = 1; p <= 2*digitCount-1; p += 2)
        {
            // Centres the digits: with 3 digits, p = 1, 3, 5 gives offsets -interval, 0,
            // +interval.
            pos[j] = transform.position.x - numberInterval * (digitCount - p) / 2;
            j++;
        }
        // From the highest digit down: digit k has the place value 10^(digitCount-1-k).
        for (int k = 0; k < digitCount; k++)
        {
            everyNumber[k] = (int)((num - n) / Mathf.Pow(10, (digitCount - 1 - k)));
            n += (int)(everyNumber[k] * Mathf.Pow(10, (digitCount - 1 - k)));
        }

        digits = new GameObject[digitCount];
        for (int m = 0; m < digitCount; m++)
        {
            GameObject tmp = Instantiate(number.gameObject, new Vector3(pos[m], transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
            tmp.GetComponent<tk2dSprite>().SetSprite(numberId[everyNumber[m]]);
            digits[m] = tmp;
        }
    }

    /// <summary>
    /// Adds one to digitCount for each digit past the first; NumberUpdate resets it to 1 first.
    /// </summary>
    void NumberDigit(int num)
    {
        if (num > 0)
        {
            
            int n = 1;
            while (num / n >= 10)
            {
                n *= 10;
                digitCount++;
                

            }
        }
    }
}
