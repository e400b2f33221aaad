/*
 * Splits an HTML file into named div fragments plus a body template, and writes finished pages
 * back to disk for subclasses that implement Generate. readHtml cuts out each block whose opening
 * line mentions a tracked div name, stores it under that name, and leaves an indexed placeholder
 * from {0} to {4} in the body. writeHtml saves a string to a new file with the same system-default
 * encoding used for reading. Read and write failures are logged and swallowed, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using LuaFrameWork.SMGui.Common;

namespace DataAccess.HtmlHelper
{

    /// <summary>
    /// 生成器基类
    /// </summary>
    public abstract class HtmlGeneratorAbs : HtmlGenerator
    {
        /**
         * div名称
         */
        protected string div1 = "div1";
        /// <summary>
        /// Each name is matched as a plain substring anywhere in a line, not as an exact attribute
        /// value.
        /// </summary>
        protected string div2 = "div2";
        protected string div3 = "div3";
        protected string div4 = "div4";
        protected string div5 = "div5";
        protected string div4tr = "div4tr";
        protected string div3tr = "div3tr";
        protected string body = "body";

        protected string hide = "display: none";
        /// <summary>
        /// 读html
        /// </summary>
        /// <param name="htmlPath">html路径</param>
        /// <returns>一个字典，key为view的名称，若页面中div1没被lua隐藏，
        /// 那么key为"div1"如果被lua隐藏了那么key为"${div1}"，
        /// {div2},{div3}.分别对应不同的内容。其中body是body的内容，
        /// 而head其他部分应该在写入新文件的时候和body一起拼成一个完整的html</returns>
        protected virtual Dictionary<string, string>  readHtml(string htmlPath)
        {
             // tmpBody gathers every line outside a tracked block plus the placeholders; current
             // holds the block being captured and is empty while none is open.
             StringBuilder tmpBody = new StringBuilder();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            try
            {
                 using (System.IO.StreamReader sr = new  System.IO.StreamReader(htmlPath, System.Text.Encoding.Default))
                 {
                      string tmpLine;
                     StringBuilder current = new StringBuilder("");
                     // ReadLine strips line endings and nothing adds them back, so fragments and
                     // body come out as lines joined end to end.
                     while ((tmpLine = sr.ReadLine()) != null)
                    {
                        //判断是否是div开始，是的话标记，并写入字典的内容，重置缓存的字符串
                        if (tmpLine.IndexOf(div1) >= 0
                            || tmpLine.IndexOf(div2) >= 0 
                             || tmpLine.IndexOf(div5) >= 0 
                             || tmpLine.IndexOf(div3tr) >= 0 
                            || tmpLine.IndexOf(div4tr) >= 0)
                        {
                            // Only the opening brace is written here; the index and closing brace
                            // come from the matching "</div" line.
                            tmpBody.Append("{");
                            current.Append(tmpLine);
                            continue;
                        }
                        //判断div是否到了结束，这个文件每个拦截的div都是用新的一行写上div结束标记的，
                        //直接跳过clientscript的代码块包含的div
                        if (tmpLine.IndexOf("</div") >= 0)
                        {

                            // A closing line ends a block only if the open text contains a tracked
                            // name, checked in the order div1, div2, div3tr, div4tr, div5 for
                            // indexes 0 to 4. Example: lines <div id="div2">, <p>a</p>, </div>
                            // store all three joined under "div2" and add "{1}" to the body.
                            string str = current.ToString();
                            if (str.Contains(div1))
                            {
                                current.Append(tmpLine);
                                // Dictionary.Add throws on a repeated key, so a second block with
                                // the same name ends the scan through the catch.
                                dic.Add(div1, current.ToString());
                                current = new StringBuilder("");
                                tmpBody.Append("0}");

                                continue;
                            }

                            if (str.Contains(div2))
                            {
                                current.Append(tmpLine);
                                dic.Add(div2, current.ToString());
                                current = new StringBuilder("");
                                tmpBody.Append("1}");
                                continue;
                            }
                            if (str.Contains(div3tr))
                            {
                                current.Append(tmpLine);
                                dic.Add(div3tr, current.ToString());
                                current = new StringBuilder("");
                                tmpBody.Append("2}");
                                continue;
                            }

                            if (str.Contains(div4tr))
                            {
                                current.Append(tmpLine);
                                dic.Add(div4tr, current.ToString());
                                current = new StringBuilder("");
                                tmpBody.Append("3}");
                                continue;
                            }

                            if (str.Contains(div5))
                            {
                                current.Append(tmpLine);
                                dic.Add(div5, current.ToString());
                                current = new StringBuilder("");
                                tmpBody.Append("4}");
                                continue;
                            }
                        }


                        // Any other line, including an unmatched closing line, goes to the body
                        // when no block is open and to the current block otherwise.
                        if ("".Equals(current.ToString()))
                        {
                             tmpBody.Append(tmpLine);
                        }
                        else
                        {
                             current.Append(tmpLine);
                        }

                    }
                     sr.Dispose();
                    sr.Close();
                }
            }
            catch (Exception e)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, e);
                Console.WriteLine("读文件出错,文件路径=" + htmlPath);
            }
            // Added after the try, so body is always returned, holding what was read before a
            // failure, or an empty string if the file never opened.
            dic.Add(body, tmpBody.ToString());
            return dic;
        }

        /// <summary>
        /// 写html
        /// </summary>
        /// <param name="path">生成文件路径</param>
        /// <param name="doc">内容字符串</param>
        protected virtual void writeHtml(string path, string doc)
        {
            try
            {
                // CreateNew throws if the file already exists; that is logged below, so an
                // existing file is never overwritten.
                FileStream fs = new FileStream(path, FileMode.CreateNew);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                // WriteLine adds a line terminator after doc, and closing the writer also closes
                // fs.
                sw.WriteLine(doc);
                sw.Close();
            }
            catch (Exception e)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, e);
                Console.WriteLine("写文件出错,文件路径=" + path);
            }
        }

        /// <summary>
        /// 生成页面的模板方法
        /// </summary>
        /// <param name="bean">bean</param>
        public virtual void Generate(HtmlBean bean)
        {
            // The base always throws, so every concrete generator must override Generate.
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
