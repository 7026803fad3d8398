/*
 * Wraps one late-bound COM object and reaches its properties and methods by name through
 * reflection. Each GetProperty or InvokeMethod call returns a new wrapper around its result, so
 * callers walk an object graph step by step and must dispose each wrapper they get. Any failure is
 * rethrown as a TargetException that names the object, the member and the arguments, with the
 * original as its inner exception.
 */
using System;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LansaNo.AldaVik.Office.Excel
{
    /// <summary>
    /// Excel操作基底クラス
    /// </summary>
    public class ExcelObjectBase : IDisposable
    {
        /// <summary>Excel COMオブジェクト</summary>
        private object excelObject;

        /// <summary>オブジェクト名</summary>
        private string name;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">オブジェクト名</param>
        /// <param name="obj">COMオブジェクト</param>
        protected ExcelObjectBase(string name,Object obj)
        {
            this.name = name;
            // The wrapper takes ownership: Dispose releases this object if it is a COM object.
            excelObject = obj;
        }

        /// <summary>
        /// プロパティの設定
        /// </summary>
        /// <param name="propName">取得したいプロパティ名</param>
        /// <param name="value">値</param>
        /// <param name="index">インデックス</param>
        public void SetProperty(string propName, Object value, params Object[] index)
        {
            try
            {
                Type type = excelObject.GetType();

                // インデックス指定ガードを考慮してパラメタを作る
                Object[] args;
                int position;
                // Only index[0] is used. With no index the setter gets just the value. A numeric
                // index is converted to int, so {"3"} becomes {3, value}. Any other index is
                // passed as it is, so {"A1"} becomes {"A1", value}.
                if (index == null || index.Length == 0)
                {
                    args = new object[] { value };
                }
                else if (Int32.TryParse(index[0].ToString(), out position))
                {
                    args = new object[] { position, value };
                }
                else
                {
                    args = new object[] { index[0], value };
                }

                // setter呼び出し
                type.InvokeMember(propName, BindingFlags.SetProperty, null, excelObject, args);
            }
            catch (Exception e)
            {
                string errMsg; errMsg = String.Format("COMオブジェクト({0})へのプロパティ設定に失敗しました。" +
                        "[ property={1}, value={2}, index={3} ]", name, propName, value, ArrayToStr(index));
                throw new System.Reflection.TargetException(errMsg, e);
            }
        }

        /// <summary>
        /// プロパティの取得
        /// </summary>
        /// <param name="propName">取得したいプロパティ名</param>
        /// <param name="index">インデックス</param>
        public ExcelObjectBase GetProperty(string propName, params Object[] index)
        {
            Object retObj;
            try
            {
                // getter呼び出し
                Type type = excelObject.GetType();
                // index is used directly as the getter's argument list; null means no arguments.
                retObj = type.InvokeMember(propName, BindingFlags.GetProperty, null, excelObject, index);
                
            }
            catch (Exception e)
            {
                string errMsg = String.Format("COMオブジェクト({0})からのプロパティ取得に失敗しました。" +
                        "[ property={1}, index={2} ]", name, propName, ArrayToStr(index));
                throw new System.Reflection.TargetException(errMsg, e);
            }

            // Plain values such as a string are wrapped too, so GetValue can read them; for those,
            // Dispose does nothing.
            return new ExcelObjectBase(propName, retObj);
        }

        /// <summary>
        /// メソッドの呼び出し
        /// </summary>
        /// <param name="methodName">メソッド名</param>
        /// <param name="methodParam">メソッドへの引数</param>
        /// <returns>戻り値型</returns>
        public ExcelObjectBase InvokeMethod(string methodName, params Object[] methodParam)
        {
            Object retObj;
            try
            {
                Type type = excelObject.GetType();
                retObj = type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, excelObject, methodParam);
            }
            catch (Exception e)
            {
                string errMsg = String.Format("COMオブジェクト({0})のメソッド呼出に失敗しました。" +
                        "[ methodName={1}, methodParam={2} ]", name, methodName, ArrayToStr(methodParam));
                throw new System.Reflection.TargetException(errMsg, e);
            }

            // The wrapper is named after the method, so error messages from later calls on the
            // result name that method.
            return new ExcelObjectBase(methodName, retObj);
        }


        /// <summary>
        /// 本体のCOMオブジェクトの取得
        /// </summary>
        /// <returns></returns>
        public Object GetData()
        {
            return excelObject;
        }

        /// <summary>
        /// 文字列で値を返します。
        /// </summary>
        /// <returns></returns>
        public string GetValue()
        {
            // The value comes from ToString on the wrapped object; a Version result such as "12.0"
            // comes back as that text.
            return excelObject.ToString();
        }


        /// <summary>
        /// オブジェクトを解放する
        /// </summary>
        public void Dispose()
        {
            // Non-COM values are left alone, and after a COM object is released the field is
            // cleared so that a second Dispose does nothing.
            if (excelObject != null && excelObject.GetType().IsCOMObject)
            {
                Marshal.ReleaseComObject(excelObject);
                excelObject = null;
            }
        }

        /// <summary>
        /// 配列の内容をテキスト表示する
        /// </summary>
        /// <param name="array">配列</param>
        /// <returns>テキスト</returns>
        private string ArrayToStr(Object[] array)
        {
            string text = string.Empty;

            // Used only for error messages: null gives "null", an empty array gives "[]", and
            // {1,"A"} gives "[1,A]". A null item is also written as "null".
            if (array == null) 
            {
                text = "null";
            }
            else
            {
                StringBuilder buff = new StringBuilder();
                buff.Append("[");
                if (array.Length > 0)
                {
                    buff.Append(array[0] ?? "null");
                    for (int i = 1; i < array.Length; i++)
                    {
                        buff.Append(",");
                        buff.Append(array[i] ?? "null");
                    }
                }
                buff.Append("]");
                
                text = buff.ToString();
            }

            return text;
        }
    }
}
