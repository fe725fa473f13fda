<?xml version="1.0" encoding="utf-8"?>
<!--
  单据打印模板：单据名称、单号、日期、往来单位或仓库、明细行及合计。
  每种单据的模板（<单据命名空间>.xslt）导入本文件，只给出下面四个变量：
  caption 单据名称；header 表头字段；columns 明细列；totals 合计字段。
  字段写作 "字段名:显示名;"，按元素的本地名读取（单据各部分的 XML 命名空间不同）。
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />

  <xsl:variable name="caption" select="''" />
  <xsl:variable name="header" select="''" />
  <xsl:variable name="columns" select="''" />
  <xsl:variable name="totals" select="''" />

  <xsl:template match="/">
    <xsl:variable name="doc" select="*" />
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
        <title><xsl:value-of select="$caption" /></title>
      </head>
      <body>
        <h3 style="text-align:center"><xsl:value-of select="$doc/*[local-name()='OwnerCompany']/*[local-name()='Name']" /></h3>
        <h2 style="text-align:center"><xsl:value-of select="$caption" /></h2>
        <p>
          <span>单号: <xsl:value-of select="$doc/*[local-name()='NO']" />#<xsl:value-of select="format-number($doc/*[local-name()='SN'], '0000')" /></span>
          <xsl:text>&#160;&#160;&#160;</xsl:text>
          <span>日期: <xsl:value-of select="substring($doc/*[local-name()='Datetime'], 1, 10)" /></span>
          <xsl:call-template name="fields">
            <xsl:with-param name="spec" select="$header" />
            <xsl:with-param name="node" select="$doc" />
          </xsl:call-template>
        </p>
        <table border="1" cellspacing="0" cellpadding="3" width="100%">
          <tr>
            <xsl:call-template name="fields">
              <xsl:with-param name="spec" select="$columns" />
              <xsl:with-param name="cell" select="'th'" />
            </xsl:call-template>
          </tr>
          <xsl:for-each select="$doc/*[local-name()='List']/*">
            <tr>
              <xsl:call-template name="fields">
                <xsl:with-param name="spec" select="$columns" />
                <xsl:with-param name="node" select="." />
                <xsl:with-param name="cell" select="'td'" />
              </xsl:call-template>
            </tr>
          </xsl:for-each>
        </table>
        <xsl:if test="$totals != ''">
          <p>
            <span>[合计]</span>
            <xsl:call-template name="fields">
              <xsl:with-param name="spec" select="$totals" />
              <xsl:with-param name="node" select="$doc" />
            </xsl:call-template>
          </p>
        </xsl:if>
        <p>
          <span>备注: <xsl:value-of select="$doc/*[local-name()='Comment']" /></span>
          <xsl:text>&#160;&#160;&#160;</xsl:text>
          <span>经办人: <xsl:value-of select="$doc/*[local-name()='EmployeeName']" /></span>
          <xsl:text>&#160;&#160;&#160;</xsl:text>
          <span>审核人: <xsl:value-of select="$doc/*[local-name()='AuditorName']" /></span>
        </p>
      </body>
    </html>
  </xsl:template>

  <!-- 逐个输出 spec 中的字段：cell 为 th 时输出列名，为 td 时输出 node 的字段值，否则输出 "显示名: 值"。 -->
  <xsl:template name="fields">
    <xsl:param name="spec" />
    <xsl:param name="node" />
    <xsl:param name="cell" />
    <xsl:if test="contains($spec, ';')">
      <xsl:variable name="name" select="substring-before($spec, ':')" />
      <xsl:variable name="label" select="substring-before(substring-after($spec, ':'), ';')" />
      <xsl:choose>
        <xsl:when test="$cell = 'th'"><th><xsl:value-of select="$label" /></th></xsl:when>
        <xsl:when test="$cell = 'td'"><td><xsl:value-of select="$node/*[local-name()=$name]" /></td></xsl:when>
        <xsl:otherwise>
          <xsl:text>&#160;&#160;&#160;</xsl:text>
          <span><xsl:value-of select="$label" />: <xsl:value-of select="$node/*[local-name()=$name]" /></span>
        </xsl:otherwise>
      </xsl:choose>
      <xsl:call-template name="fields">
        <xsl:with-param name="spec" select="substring-after($spec, ';')" />
        <xsl:with-param name="node" select="$node" />
        <xsl:with-param name="cell" select="$cell" />
      </xsl:call-template>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
